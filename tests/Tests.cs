/*
 * Drives the level builders from Program through the stub engine one frame at a time. It checks
 * what the scripts leave behind: clone positions, level changes, text, ammo counts and animation
 * frames. Most tests start from Load, which registers the levels, centres the pointer and runs one
 * frame to build the scene; the next Run then gives every script its Start. The helpers read the
 * scene back through Resources.FindObjectsOfTypeAll, so destroyed objects drop out of Objects()
 * after the frame that destroyed them. Static state such as Input.mousePosition,
 * Application.quitCalled and Time.time carries from one test to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests {

	// Loads a level the way the program does: its builder runs at the end of a frame.
	static void Load (string level) {
		// Assigning into the dictionary by key overwrites, so calling this in every test does not
		// throw on later calls.
		Program.AddLevels();
		Input.mousePosition = new Vector3(400, 300, 0);
		Application.LoadLevel(level);
		Application.Frame();
	}

	static void Run (int frames, params string[] held) {
		for (int i = 0; i < frames; i++)
		{
			Application.Frame(held);
		}
	}

	static GameObject[] Objects () { return Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().ToArray(); }
	/// <summary>
	/// Instantiate names each copy after its source plus "(Clone)", so this finds the copies of the
	/// shark template but not the template itself.
	/// </summary>
	static GameObject[] Clones () { return Objects().Where(g => g.name == "shark(Clone)").ToArray(); }

	static GameObject Tagged (string name, string tag, float y = 0) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(0, y, 0);
		return g;
	}

	static Transform Player () {
		Load("field1");
		Run(1);
		return GameObject.Find("player").transform;
	}

	static weapon Rocket () {
		weapon rocket = new weapon();
		rocket.ammoType = weapon.ammoTypeEn._rocket;
		return rocket;
	}

	static string Hint () { return GameObject.Find("hint").GetComponent<TextMesh>().text; }

	[Fact]
	public void TitleRainsSharksAndItsButtonsLoadLevelsAndEscapeQuits () {
		Load("titleScreen");
		Run(1);
		Vector3 p = Clones().Single().transform.position;
		Assert.InRange(p.x, -0.4f, 0.3f);
		Assert.Equal(new Vector3(p.x, 6.648987f, -5), p);

		// The template falls below -20 after two seconds, and the rain goes on.
		Run(150);
		Assert.NotEmpty(Clones());

		// GUI.Button flips y against the 600-pixel screen height, so this pointer sits 540 pixels
		// from the top; the 573 below becomes 27, near the top edge.
		Input.mousePosition = new Vector3(400, 60, 0);
		Run(1, "Mouse0");
		Assert.Equal("field1", Application.loadedLevelName);

		Load("titleScreen");
		Input.mousePosition = new Vector3(50, 573, 0);
		Run(1, "Mouse0");
		Assert.Equal("hScores", Application.loadedLevelName);

		Load("titleScreen");
		// Nothing in the stub clears quitCalled, so a quit from an earlier test would already
		// satisfy this check.
		Application.quitCalled = false;
		Run(1, "Escape");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void HintChangesAfterTwoAndAHalfSecondsAndItsColliderTakesTheTextWidth () {
		Load("titleScreen");
		Run(124);
		Assert.Equal("press 'fire' to start", Hint());
		Run(2);
		Assert.Equal("", Hint());
		GameObject hint = GameObject.Find("hint");
		Assert.Equal(hint.GetComponent<Renderer>().bounds.size.x, hint.GetComponent<BoxCollider>().size.x);
	}

	[Fact]
	public void ScoresEscapeLoadsTitle () {
		Load("hScores");
		Run(1, "Escape");
		Assert.Equal("titleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void FieldDropsLargerSharksAndRemovesThemBelowTheWorld () {
		Load("field1");
		Run(1);
		GameObject template = GameObject.Find("shark");
		GameObject shark = Clones().Single();
		Vector3 p = shark.transform.position;
		Assert.InRange(p.x, -43f, -40f);
		Assert.Equal(new Vector3(p.x, 24, 30), p);
		Assert.True(shark.transform.localScale.x > template.transform.localScale.x && shark.transform.localScale.y > template.transform.localScale.y);

		// Capped at 300 frames so that a shark which is never removed ends the loop and fails the
		// asserts, instead of hanging.
		for (int i = 0; i < 300 && Objects().Contains(shark); i++)
		{
			Run(1);
		}
		Assert.InRange(shark.transform.position.y, -8.6f, -8f);
		Assert.DoesNotContain(shark, Objects());
		Assert.Contains(template, Objects());
	}

	[Fact]
	public void PlayerMovesWithKeysAndEscapeLoadsScores () {
		Transform player = Player();
		Vector3 start = player.position;
		Run(1, "a");
		Assert.Equal(start.x - 0.2f, player.position.x, 4);
		Run(1, "w");
		Assert.Equal(start.y + 0.2f, player.position.y, 4);
		Run(1, "Escape");
		Assert.Equal("hScores", Application.loadedLevelName);
	}

	[Fact]
	public void WeaponsLoadPresetsAndCountAmmo () {
		weapon rocket = Rocket();
		Assert.Equal(new object[] { 10, 5f, 1, 3f }, new object[] { rocket.damage, rocket.splashRadius, rocket.imageIndex, rocket.fireRate });
		rocket.ammoAmount = 5;
		rocket.ammoAmount = 5;
		Assert.Equal(10, rocket.ammoAmount);

		weapon pistol = new weapon();
		pistol.ammoType = weapon.ammoTypeEn._pistol;
		pistol.ammoAmount = 5;
		Assert.Equal(1, pistol.ammoAmount);
	}

	[Fact]
	public void RadarCountsObjectsTaggedOrNamedShark () {
		Load("field1");
		Tagged("sharkfin", "Untagged");
		Tagged("fish", "shark");
		Tagged("sharky", "shark");
		Run(2);
		int sharks = Objects().Count(g => g.tag == "shark" || g.name.Contains("shark"));
		Assert.Equal(sharks.ToString(), GameObject.Find("radar").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void WallLaysTwentyFiveFallingCubesOneUnitApart () {
		Load("field1");
		Run(1);
		GameObject[] cubes = Objects().Where(g => g.name == "Cube").ToArray();
		Assert.Equal(25, cubes.Length);
		Assert.All(cubes, c => Assert.NotNull(c.GetComponent<Rigidbody>()));
		Vector3 first = cubes[0].transform.position;
		Assert.Equal(-3.648987f, first.x);
		Assert.InRange(first.y, -3.66f, -3.648987f);
		Assert.Equal(30f, first.z);
		for (int k = 0; k < 25; k++)
		{
			Vector3 p = cubes[k].transform.position;
			Assert.Equal(first.x + k % 5, p.x, 4);
			Assert.Equal(first.y + k / 5, p.y, 4);
		}
	}

	[Fact]
	public void SharkShowsTheFrameForTheTime () {
		Load("titleScreen");
		testureSwapAnimator animator = GameObject.Find("shark").GetComponent<testureSwapAnimator>();
		for (int i = 0; i < 40; i++)
		{
			// Read before Run because Frame advances Time.frames only at its end, so during that
			// frame's Update Time.time still equals this value.
			int frame = (int)(Time.time * animator.framesPerSecond) % animator.frames.Length;
			Run(1);
			Assert.Same(animator.frames[frame], animator.GetComponent<Renderer>().material.mainTexture);
		}
	}

	// The rules that the jobs rest on.

	[Fact]
	public void TimedDropsStopPastSixteenTaggedSharksButFire2DropsGoOn () {
		Load("field1");
		// Together with the template, sixteen objects carry the shark tag before any timed drop.
		for (int i = 0; i < 15; i++)
		{
			Tagged("decoy", "shark");
		}
		Run(100);
		Assert.Empty(Clones());
		Run(1, "Fire2");
		Assert.Single(Clones());
	}

	[Fact]
	public void Fire1FrameDropsNoTimedShark () {
		Load("field1");
		Run(1, "Fire1");
		Assert.Empty(Clones());
	}

	[Fact]
	public void Fire2DropHeightIsCappedOnTheFieldButNotOnTheTitle () {
		Load("field1");
		// At the top pixel, ScreenPointToRay puts the origin (600 - 300) * 5 / 300 = 5 units above
		// the camera's position.
		Input.mousePosition = new Vector3(400, 600, 0);
		Run(1, "Fire2");
		Assert.Equal(24f, Clones().Single().transform.position.y);

		Load("titleScreen");
		Input.mousePosition = new Vector3(400, 600, 0);
		Run(1, "Fire2");
		Assert.Equal(6.648987f + 5f, Clones().Single().transform.position.y);
	}

	[Fact]
	public void TitleRemovesAnyObjectBelowMinusTwenty () {
		Load("titleScreen");
		// The rock has no Rigidbody, so it stays at exactly -20; the test still expects it gone
		// after one frame.
		GameObject rock = Tagged("rock", "Untagged", -20);
		Run(1);
		Assert.DoesNotContain(rock, Objects());
	}

	[Fact]
	public void LeftWinsOverRightAndUpOverDown () {
		Transform player = Player();
		Vector3 start = player.position;
		// All four names are held in the same frame; the expected result is one 0.2 step to the
		// left and one up.
		Run(1, "right", "left", "down", "up");
		Assert.Equal(start.x - 0.2f, player.position.x, 4);
		Assert.Equal(start.y + 0.2f, player.position.y, 4);
	}

	[Fact]
	public void HintsWrapBackToTheFirstAfterTheTenth () {
		Load("titleScreen");
		Run(1);
		string text = Hint();
		// Bounded by 2000 frames, so hints that stop changing still end the loop.
		for (int changes = 0, i = 0; changes < 10 && i < 2000; i++)
		{
			Run(1);
			if (Hint() != text)
			{
				text = Hint();
				changes++;
			}
		}
		Assert.Equal("press 'fire' to start", text);
	}

	[Fact]
	public void FiredWeaponCoolsDownFromItsFireRate () {
		weapon rocket = Rocket();
		rocket.fireWeapon();
		Assert.Equal(3f, rocket.lastFiredTimer);
		rocket.fireWeapon();
		Assert.Equal(3f - Time.deltaTime, rocket.lastFiredTimer);
	}
}
