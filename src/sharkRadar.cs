/*
 * Each frame, shows on this object's TextMesh how many objects are tagged "shark" or have "shark"
 * in their name, and logs how many objects were scanned.
 */
using UnityEngine;

public class sharkRadar : MonoBehaviour {


	// Update is called once per frame
	void Update () {
	
		Object[] sceneObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject));
		int totalNumberOfEnemies = 0;
		foreach(Object enemyGameObject in sceneObjects)
		{
			GameObject onlyEnemyGameObject = (GameObject)enemyGameObject;
			if(onlyEnemyGameObject.tag == "shark" || onlyEnemyGameObject.name.Contains("shark"))
			{
				totalNumberOfEnemies += 1;
			}
		}
		print (sceneObjects.Length);
		
		TextMesh text = GetComponent<TextMesh>();
		text.text = totalNumberOfEnemies.ToString();
	}
}
