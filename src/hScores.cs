using UnityEngine;

/// <summary>
/// On the scores screen, Escape goes back to the title scene.
/// </summary>
public class hScores : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("titleScreen");
			return;
		}

	}
}
