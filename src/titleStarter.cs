/*
 * Animates the title screen with falling copies of a template object named "shark" and offers
 * Scores and START buttons that load other scenes. Update destroys objects that sank to y -20.
 * Then createShark spawns copies on a random 0.5 to 1.5 second timer, or every frame at the mouse
 * while Fire2 is held. Escape quits.
 */
using UnityEngine;

public class titleStarter : MonoBehaviour {

	private GameObject[] sharks;
	private float sharkSpawnTimer;


	// Use this for initialization
	void Start () {
		sharks = new GameObject[1];
		sharks[0] = GameObject.Find("shark");

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

		Object[] sceneObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject));
		foreach(Object sceneObject in sceneObjects)
		{
			GameObject onlyGameObject = (GameObject)sceneObject;
			// Unlike field1, this removes any object below y -20, not only sharks, but keeps the template.
			if(onlyGameObject.transform.position.y <= -20.0f && sharks[0] != onlyGameObject)
			{
				Destroy(onlyGameObject);
			}
		}

		if(Input.GetButtonDown("Fire2") || Input.GetButton("Fire2"))
		{
			createShark(true);
		}
		
		// A frame with Fire1 pressed skips the timed spawn; otherwise a frame holding Fire2 runs
		// the timer down twice.
		if(Input.GetButtonDown("Fire1"))
		{
			return;	
		}

		createShark();
	}

	void OnGUI () {
		
		if(GUI.Button(new Rect(10,10,100,35), "Scores"))
		{
			Application.LoadLevel("hScores");
			return;
		}
		
		float buttonWidth = 150;
		float buttonHeight = 40;
		// The START button is centred horizontally with its top 80 pixels above the bottom: on an
		// 800 by 600 screen it spans x 325 to 475 and y 520 to 560.
		Rect buttonRect = new Rect(
			(Screen.width - buttonWidth)/2,
			(Screen.height - buttonHeight*2),
			buttonWidth,
			buttonHeight
		);
		
		if(GUI.Button(buttonRect, "START"))
		{
			Application.LoadLevel("field1");
			return;
		}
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
		
		float startXPosition = Random.Range(-0.4f, 0.3f);
		float startYPosition = 6.648987f;
		float startZPosition = -5.0f;
		
		// Timed spawns stop once more than 15 tagged sharks exist; forced spawns ignore this
		// limit.
		if(totalNumberOfEnemies <= 15 || forceCreation)
		{	
			GameObject sharkInstance = Instantiate(sharks[0], this.transform.position, this.transform.rotation) as GameObject;
			
			if(forceCreation)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// Unlike field1, the mouse-driven height is not capped: ray origin y 2 places the
				// shark at 8.648987.
				sharkInstance.transform.position = new Vector3(ray.origin.x, startYPosition + ray.origin.y, startZPosition);
			}
			else
			{
				sharkInstance.transform.position = new Vector3 (startXPosition, startYPosition, startZPosition);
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
				// Half-size cubes are placed one unit apart; with the defaults the first sits at
				// (-0.5, 3.148987, -5) and the last at (3.5, 7.148987, -5).
				cube.transform.position = new Vector3(j + xPosition - width, i + yPosition - height, zPosition);	
			}	
		}
		
	}
}
