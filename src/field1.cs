/*
 * Rains copies of a template object named "shark" onto the play field. Each frame it destroys
 * shark-named copies at y -8 or below. Then createShark spawns new ones on a random 0.5 to 1.5
 * second timer, or every frame at the mouse while Fire2 is held.
 */
using UnityEngine;

public class field1 : MonoBehaviour {
	private GameObject[] sharks;
	private float sharkSpawnTimer;
	private float outOfWorldY = -8f;

	// Use this for initialization
	void Start () {
		sharks = new GameObject[1];
		sharks[0] = GameObject.Find("shark");
	}
	
	// Update is called once per frame
	void Update () {
		Object[] sceneObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject));
		foreach(Object sceneObject in sceneObjects)
		{
			GameObject onlyGameObject = (GameObject)sceneObject;
			// The template itself is kept so later copies can still be instantiated from it.
			if(onlyGameObject.transform.position.y <= outOfWorldY && onlyGameObject.name.Contains("shark") && sharks[0] != onlyGameObject)
			{
				Destroy(onlyGameObject);
			}
		}

		if(Input.GetButtonDown("Fire2") || Input.GetButton("Fire2"))
		{
			createShark(true);
		}
		
		// On a frame where Fire1 is pressed the timed spawn is skipped; otherwise a frame holding
		// Fire2 calls createShark twice, running the timer down twice.
		if(Input.GetButtonDown("Fire1"))
		{
			return;	
		}

		createShark();
	}

	//provide default values for function parameters
	private void createShark(bool forceCreation = false)
	{
		sharkSpawnTimer -= Time.deltaTime;
		if(sharkSpawnTimer <= 0)
		{
			sharkSpawnTimer = Random.Range (0.5f, 1.5f);
		}
		else
		{
			if(!forceCreation)
			{
				return;
			}
		}

		float dropHeight = 24.0f;
		float startZPosition = 30.0f;
		Object[] enemyGameObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject));
		int totalNumberOfEnemies = 0;
		foreach(Object enemyGameObject in enemyGameObjects)
		{
			GameObject onlyEnemyGameObject = (GameObject)enemyGameObject;
			if(onlyEnemyGameObject.tag == "shark")
			{
				totalNumberOfEnemies += 1;
			}
		}

		float startXPosition = Random.Range(-40.0f, -43.0f);
		
		// Tagged sharks limit timed spawns: a count of 15 still spawns one more, and forced spawns
		// ignore the limit.
		if(totalNumberOfEnemies <= 15 || forceCreation)
		{	
			GameObject sharkInstance = Instantiate(sharks[0], this.transform.position, this.transform.rotation) as GameObject;
			sharkInstance.transform.localScale = new Vector3(
				sharkInstance.transform.localScale.x + Random.Range(1.0f, 10.0f),
				sharkInstance.transform.localScale.y + Random.Range(1.0f, 10.0f),
				sharkInstance.transform.localScale.z);

			if(!forceCreation)
			{
				sharkInstance.transform.position = new Vector3 (startXPosition, dropHeight, startZPosition);
			}
			else
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				// Height follows the mouse ray but is capped at 24: ray origin y -5 gives 19,
				// while any positive y gives 24.
				float calculatedHeight = dropHeight + ray.origin.y;
				if(calculatedHeight > dropHeight)
				{
					calculatedHeight = dropHeight;	
				}
				
				sharkInstance.transform.position = new Vector3(ray.origin.x, calculatedHeight, startZPosition);
			}
		}
	}

	private void createBrickWall(int rows = 5, int cols = 5)
	{
		float xPosition = 0.0f;                          
		float yPosition = 3.648987f;
		float zPosition = -5.0f;
		
		float width = 0.5f;
		float height = 0.5f;
		float depth = 0.5f;
		
		for(int i = 0; i < cols; i++)
		{
			for(int j = 0; j < rows; j++)
			{
				GameObject cube = GameObject.CreatePrimitive (PrimitiveType.Cube);
				cube.transform.localScale = new Vector3 (depth, height, depth);
				cube.AddComponent<Rigidbody>();
				// Half-size cubes are placed one unit apart, so gaps remain; the first lands at
				// (-0.5, 3.148987, -5).
				cube.transform.position = new Vector3(j + xPosition - width, i + yPosition - height, zPosition);	
			}	
		}
	}
}
