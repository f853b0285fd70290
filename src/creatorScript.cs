/*
 * On start, builds a 5 by 5 grid of unit cubes with Rigidbodies at depth 30.
 */
using UnityEngine;

public class creatorScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		createBrickWall();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void createBrickWall(int rows = 5, int cols = 5)
	{
		float xPosition = -3.648987f;
		float yPosition = -3.648987f;
		float zPosition = 30.0f;
		
		for(int i = 0; i < cols; i++)
		{
			for(int j = 0; j < rows; j++)
			{
				GameObject cube = GameObject.CreatePrimitive (PrimitiveType.Cube);
				cube.AddComponent<Rigidbody>();
				// Cubes sit one unit apart, so the defaults span -3.648987 to 0.351013 on x and y.
				cube.transform.position = new Vector3(j + xPosition, i + yPosition, zPosition);	
			}	
		}
	}
}
