/*
 * Cycles a TextMesh through a fixed list of hints with blank entries between them. The first
 * change comes after 2.5 seconds and later ones every 2 to 2.5 seconds.
 */
using UnityEngine;

public class hintSwitch : MonoBehaviour {

	public string[] hints;
	private float hintChangeTimer = 2.5f;
	private int hintIndex = 0;
	
	// Use this for initialization
	void Start () {
	
		hints = new string[10];
		hints[0] = "press 'fire' to start";
		hints[1] = string.Empty;
		hints[2] = "press 'right mouse' for sharknado";
		hints[3] = string.Empty;
		hints[4] = "press 'fire2' for sharknado";
		hints[5] = string.Empty;
		hints[6] = "beware of...";
		hints[7] = string.Empty;
		hints[8] = "DONT SMOKE HAMSTERS";
		hints[9] = string.Empty;
		GetComponent<TextMesh>().text = hints[hintIndex];
	}
	
	// Update is called once per frame
	void Update () {

		hintChangeTimer -= Time.deltaTime;
		if(hintChangeTimer <= 0)
		{
			hintChangeTimer = Random.Range (2f, 2.5f);
			hintIndex += 1;
			// Wraps to the first hint after index 9, so the list repeats.
			if(hintIndex >= hints.Length)
			{
				hintIndex = 0;
			}
			GetComponent<TextMesh>().text = hints[hintIndex];

			// The collider width is refitted to the rendered text on each change, while its height
			// and depth stay 1.
			Bounds bounds = GetComponent<TextMesh>().renderer.bounds;
			GetComponent<BoxCollider>().size = new Vector3(bounds.size.x, 1.0f, 1.0f);
		}
	}
}
