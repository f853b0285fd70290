// The host: does the engine's part for src/'s scripts. It builds each scene's objects, then plays
// typed lines as frames: "N names..." holds the names for N frames, "mouse=X,Y" moves the pointer.
using System.Linq;
using UnityEngine;

/// <summary>
/// Registers each level's builder by name; Application.Frame clears the scene and runs the builder
/// at the end of the frame in which LoadLevel was called, and a name missing here throws
/// KeyNotFoundException there.
/// </summary>
public static class Program {

	public static void AddLevels () {
		Application.levels["titleScreen"] = TitleScreen;
		Application.levels["hScores"] = () => MainCamera().AddComponent<hScores>();
		Application.levels["field1"] = Field;
	}

	static void TitleScreen () {
		MainCamera().AddComponent<titleStarter>();
		Shark();
		GameObject hint = Text("hint", 3);
		hint.AddComponent<BoxCollider>();
		hint.AddComponent<hintSwitch>();
	}

	static void Field () {
		GameObject camera = MainCamera();
		camera.AddComponent<field1>();
		camera.AddComponent<camLook>();
		Shark();
		GameObject player = new GameObject("player");
		player.transform.position = new Vector3(0, 0, 30);
		player.AddComponent<BoxCollider>();
		player.AddComponent<Renderer>();
		player.AddComponent<simpleMove>();
		Text("radar", 4).AddComponent<sharkRadar>();
		new GameObject("wall").AddComponent<creatorScript>();
	}

	static GameObject Text (string name, float y) {
		GameObject text = new GameObject(name);
		text.transform.position = new Vector3(0, y, 0);
		text.AddComponent<TextMesh>();
		text.AddComponent<Renderer>();
		return text;
	}

	static GameObject MainCamera () {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}

	// The template that the scripts clone; its frames are blank, there is no art.
	static void Shark () {
		GameObject shark = new GameObject("shark");
		shark.tag = "shark";
		shark.AddComponent<Rigidbody>();
		shark.AddComponent<BoxCollider>();
		shark.AddComponent<Renderer>();
		shark.AddComponent<testureSwapAnimator>().frames = new Texture2D[] { new Texture2D(), new Texture2D() };
	}

	static void Main () {
		AddLevels();
		// LoadLevel only records the name, so this first frame is what builds the title scene, and
		// its scripts get Start on the next frame.
		Application.LoadLevel("titleScreen");
		Application.Frame();
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			int frames;
			// A line whose first word is not a whole number counts as one frame and keeps all its
			// words: "30 a w" holds a and w for 30 frames, while "mouse=400,60 Mouse0" moves the
			// pointer and holds Mouse0 for one frame.
			if (words.Length == 0 || !int.TryParse(words[0], out frames))
			{
				frames = 1;
			}
			else
			{
				words = words.Skip(1).ToArray();
			}
			foreach (string mouse in words.Where(w => w.StartsWith("mouse=")))
			{
				// The pointer is set once, before the frames run, and stays there for later lines;
				// a value that float.Parse rejects throws.
				float[] xy = mouse.Substring(6).Split(',').Select(float.Parse).ToArray();
				Input.mousePosition = new Vector3(xy[0], xy[1], 0);
			}
			string[] held = words.Where(w => !w.StartsWith("mouse=")).ToArray();
			// Once a script calls Quit, the remaining frames of the count are skipped.
			for (int i = 0; i < frames && !Application.quitCalled; i++)
			{
				Application.Frame(held);
			}
			if (Application.quitCalled)
			{
				System.Console.WriteLine("quit");
				return;
			}
			// Prints the level, the time, the buttons drawn in the last frame, and every object
			// with its position and any TextMesh text.
			Show();
		}
	}

	static void Show () {
		System.Console.WriteLine("{0} t={1:F2} buttons: {2}", Application.loadedLevelName, Time.time, string.Join(", ", GUI.drawn));
		foreach (GameObject g in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
		{
			TextMesh text = g.GetComponent<TextMesh>();
			System.Console.WriteLine("  {0} {1}{2}", g.name, g.transform.position, text == null ? "" : " \"" + text.text + "\"");
		}
	}
}
