/*
 * Each test starts from a cleared Engine, with Example.BuildScene as the scene builder and a fresh
 * HighScores put in place by reflection, so no scores or scene state carry over between tests.
 * Tests drive the game by holding named inputs across 0.02-second frame steps and by sending
 * trigger messages straight to objects. They then read the outcome from Engine.Drawn,
 * Engine.Played, the loaded scene name and component fields. The first group plays each feature
 * through the example's scenes. The later tests build small scenes by hand to check single scripts
 * and scoring rules.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in engine is static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, through the example's scenes and the stand-in's frame
// step, then the rules that they rest on.
public class GameTests {

	private const float k_step = 0.02f;

	public GameTests() {
		Engine.Reset();
		Engine.BuildScene = Example.BuildScene;
		// HighScores keeps its single instance in the private static field s_instance. A new
		// object made through the non-public constructor replaces it, so records written by
		// earlier tests are gone.
		typeof(HighScores).GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(typeof(HighScores), true));
	}

	private static void Run(int steps) {
		for(int ii = 0; ii < steps; ++ii)
		{
			Engine.Step(k_step);
		}
	}

	private static void Load(string levelName) {
		Application.LoadLevel(levelName);
		// Two steps let the loaded scene set itself up and draw a frame before assertions read
		// Engine.Drawn.
		Run(2);
	}

	/// <summary>
	/// One held step, then one released step, so the control reads as a single press and is up
	/// again afterwards.
	/// </summary>
	private static void Press(string control) {
		Input.SetHeld(control, true);
		Run(1);
		Input.SetHeld(control, false);
		Run(1);
	}

	/// <summary>
	/// Holds fire for the given number of steps (50 per second) and releases on one more. The
	/// prefab is inactive, so the arrow found is the fired copy.
	/// </summary>
	private static Arrow Shoot(int steps) {
		Input.SetHeld("Mouse0", true);
		Run(steps);
		Input.SetHeld("Mouse0", false);
		Run(1);
		return Object.FindObjectOfType<Arrow>();
	}

	private static string[] Texts() {
		// Keeps only text items and skips texture-only items such as the arrow icon.
		return Engine.Drawn.Where(item => item.text != null).Select(item => item.text).ToArray();
	}

	private static string[] Played() {
		return Engine.Played.Select(clip => clip.name).ToArray();
	}

	private static Baloon FindBaloon(string name) {
		return Object.FindObjectsOfType<Baloon>().First(baloon => baloon.gameObject.name == name);
	}

	private static void AssertNear(Vector3 expected, Vector3 actual) {
		// A tolerance of 0.02 units absorbs float error from stepping and rotation.
		Assert.True((expected - actual).magnitude < 0.02f, expected + " != " + actual);
	}

	[Fact]
	public void MainMenuShowsEachHighScoreScaledToTheScreenAndLoadsTheClickedLevel() {
		Screen.height = 540;
		HighScores.Instance.SetHighScore("Level 1", 10, 20, true);
		Load("Main Menu");

		// Example builds the menu with a font size of 40, which shows as 20 on a 540-pixel-high
		// screen.
		Assert.Equal(20, Object.FindObjectOfType<Menu>().m_style.fontSize);
		Assert.Equal(25, Engine.Drawn[0].rect.x);
		string[] texts = Texts();
		Assert.Equal(6, texts.Length);
		// A level never played shows zeros. Level 1's perfect record adds the PERFECT! line, and
		// six texts cover the tutorial, the levels and About.
		Assert.Equal("0: Tutorial\nHigh Score: 0\nTime: 0 seconds", texts[0]);
		Assert.Equal("1: Support\nHigh Score: 10\nTime: 20 seconds\nPERFECT!", texts[1]);
		Assert.Equal("About", texts[5]);

		// Buttons are clicked by label, and "1: Support" loads "Level 1", which builds the example
		// level.
		Engine.Click("1: Support", k_step);
		Run(1);
		Assert.Equal("Level 1", Application.loadedLevelName);
		Assert.NotNull(Object.FindObjectOfType<Level>());
	}

	[Fact]
	public void AboutShowsTheCreditsFreesTheCursorAndReturnsToTheMenu() {
		Screen.lockCursor = true;
		Screen.showCursor = false;
		Load("About");

		Assert.StartsWith("Me And My Arrow\n", Texts()[0]);
		Assert.False(Screen.lockCursor);
		Assert.True(Screen.showCursor);

		Engine.Click("Awesome!", k_step);
		Run(1);
		Assert.NotNull(Object.FindObjectOfType<Menu>());
	}

	[Fact]
	public void LevelCountsItsBaloonsKeepsTheTimeAndLocksTheCursorOnEachClick() {
		Load("Tutorial");
		// 15 is the example level's three balloons at 5 points each, the score one pop gives in
		// the balloon test.
		Assert.Equal(new[] { "Score: 0 / 15", "Time: 0" }, Texts());
		Assert.True(Screen.lockCursor);
		Assert.False(Screen.showCursor);

		// Load's 2 steps, these 60 and one more make 63 steps, or 1.26 seconds, which the HUD
		// shows as Time: 2. The cursor is freed by hand first, so the click is what locks it
		// again.
		Run(60);
		Screen.lockCursor = false;
		Screen.showCursor = true;
		Input.SetHeld("Mouse0", true);
		Run(1);
		Assert.True(Screen.lockCursor);
		Assert.False(Screen.showCursor);
		Assert.Contains("Time: 2", Texts());
	}

	[Fact]
	public void DrawingPlotsTheArcNarrowsTheViewAndReleasingFiresAlongTheCamera() {
		Load("Tutorial");
		Bow bow = Object.FindObjectOfType<Bow>();
		Camera camera = Object.FindObjectOfType<Camera>();
		MouseLook look = bow.transform.parent.GetComponent<MouseLook>();
		float sensitivity = look.sensitivityX;
		// Each axis is divided by its MouseLook's sensitivity so the player yaws 90 degrees and
		// the camera pitches up 30. The fired arrow's direction (0.866, 0.5, 0) later confirms
		// both.
		Input.SetAxis("Mouse X", 90 / sensitivity);
		Input.SetAxis("Mouse Y", 30 / camera.GetComponent<MouseLook>().sensitivityY);
		Run(1);
		Input.SetAxis("Mouse X", 0);
		Input.SetAxis("Mouse Y", 0);

		Input.SetHeld("Mouse0", true);
		Run(51);
		LineRenderer line = bow.GetComponent<LineRenderer>();
		Assert.Equal(new[] { "Draw" }, Played());
		Assert.True(line.enabled);
		// The arc's second point is 0.1 seconds along a shot at 25 per second pitched 30 degrees:
		// y = 1.25 − 0.049 ≈ 1.20 and z ≈ 2.165. Its x is 0 although the arrow flies along world
		// x, so the points are in coordinates that turned with the player.
		AssertNear(new Vector3(0, 0.5f * 25 * 0.1f - 9.81f * 0.01f / 2, 0.866f * 25 * 0.1f), line.GetPosition(1));
		// 51 held steps are 1.02 seconds, so the view is 60 × (1 − 0.25 × 1.02 / 1.5) = 60 × 0.83
		// = 49.8 degrees. Mouse sensitivity is halved while drawing.
		Assert.Equal(60 * (1 - 0.25f * 1.02f / 1.5f), camera.fieldOfView, 3);
		Assert.Equal(sensitivity * 0.5f, look.sensitivityX);

		Input.SetHeld("Mouse0", false);
		Run(1);
		Arrow arrow = Object.FindObjectOfType<Arrow>();
		Assert.Equal("Shoot", Played().Last());
		// The arrow gets 0.51 of the full 50, and PullIsCappedAtFull shows that 50 is the cap.
		Assert.Equal(0.51f * 50, arrow.m_velocity, 3);
		AssertNear(new Vector3(0.866f, 0.5f, 0), arrow.transform.rotation * Vector3.forward);
		// The only icon drawn is the crossed-out one, since the bow's single arrow is in flight.
		Assert.Same(bow.m_arrowIconCrossedOut, Engine.Drawn.Single(item => item.texture != null).texture);

		// Two seconds later the view and the sensitivity are back at their resting values.
		Run(100);
		Assert.Equal(60, camera.fieldOfView);
		Assert.Equal(sensitivity, look.sensitivityX);
	}

	[Fact]
	public void ArrowFliesFacingItsFlightAndSticksOnlyAfterNoStickThenFollowsWhatItHit() {
		Load("Tutorial");
		Arrow arrow = Shoot(51);
		Run(1);
		GameObject wall = Object.FindObjectOfType<ApplyTexture>().gameObject;
		arrow.gameObject.SendMessage("OnTriggerEnter", wall.GetComponent<Collider>());
		// A hit just after release does not stick.
		Assert.False(arrow.rigidbody.isKinematic);

		Run(4);
		Vector3 previous = arrow.transform.position;
		Run(1);
		// At 25.5 units per second one step covers about 0.51, so moving more than 0.4 along z
		// shows the arrow is still flying.
		Assert.True(arrow.transform.position.z > previous.z + 0.4f);
		AssertNear(arrow.rigidbody.velocity.normalized, arrow.transform.rotation * Vector3.forward);

		arrow.gameObject.SendMessage("OnTriggerEnter", wall.GetComponent<Collider>());
		Assert.True(arrow.rigidbody.isKinematic);
		Assert.Equal("ArrowThud", Played().Last());
		// Sticking puts the arrow back at the position it had before its last step, which was
		// saved in previous.
		Assert.Equal(previous, arrow.transform.position);

		Vector3 offset = previous - wall.transform.position;
		wall.transform.position += new Vector3(0, 1, 0);
		wall.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		Run(1);
		// The stuck arrow keeps its offset from the wall. After a 1-unit lift and a 90-degree turn
		// about up, offset (x, y, z) becomes (z, y, −x) around the wall's new position.
		AssertNear(wall.transform.position + new Vector3(offset.z, offset.y, -offset.x), arrow.transform.position);

		Baloon baloon = FindBaloon("Baloon 2");
		// Refills the bow so that the next Shoot has an arrow to fire.
		Object.FindObjectOfType<ArrowDispenser>().gameObject.SendMessage("OnTriggerEnter", Object.FindObjectOfType<Bow>().GetComponent<Collider>());
		// A balloon pops on the first touch, without the wait the wall needed.
		Shoot(10).gameObject.SendMessage("OnTriggerEnter", baloon.GetComponent<Collider>());
		Assert.True(baloon == null);
	}

	[Fact]
	public void BowTakesItsArrowBackFromTheArrowAfterTimeToCollectOrFromTheDispenser() {
		Load("Tutorial");
		Bow bow = Object.FindObjectOfType<Bow>();
		Arrow arrow = Shoot(10);
		bow.gameObject.SendMessage("OnTriggerEnter", arrow.GetComponent<Collider>());
		// Touching the bow right after the shot does not return the arrow.
		Assert.False(bow.m_hasArrow);

		// After 26 more steps, a stay message collects it: the arrow is destroyed and the Collect
		// sound plays.
		Run(26);
		bow.gameObject.SendMessage("OnTriggerStay", arrow.GetComponent<Collider>());
		Assert.True(bow.m_hasArrow);
		Assert.True(arrow == null);
		Assert.Equal(new[] { "Draw", "Shoot", "Collect" }, Played());

		arrow = Shoot(10);
		// Fire is held again while the bow is empty. The dispenser then refills the bow and
		// destroys the arrow still in flight.
		Input.SetHeld("Mouse0", true);
		Run(1);
		Object.FindObjectOfType<ArrowDispenser>().gameObject.SendMessage("OnTriggerEnter", bow.GetComponent<Collider>());
		Assert.True(bow.m_hasArrow);
		Assert.True(arrow == null);
		Assert.Equal("Collect", Played().Last());

		// A release with no draw of its own fires nothing.
		Input.SetHeld("Mouse0", false);
		Run(1);
		Assert.True(bow.m_hasArrow);
		Assert.Equal("Collect", Played().Last());
	}

	[Fact]
	public void JumpSoundsOncePerGroundedPressAndFallingPutsThePlayerBack() {
		Load("Tutorial");
		CharacterController controller = Object.FindObjectOfType<CharacterController>();
		Transform player = controller.transform;
		Input.SetHeld("Jump", true);
		// Three held steps on the ground play one Jump, and a press in the air plays none.
		Run(3);
		Input.SetHeld("Jump", false);
		controller.isGrounded = false;
		Press("Jump");
		Assert.Equal(new[] { "Jump" }, Played());

		Vector3 start = player.position;
		// From the start at height 1, a move to y 0 resets the player: position back to the start,
		// rotation to identity, and the Die sound.
		player.position = new Vector3(4, 0, 4);
		player.rotation = Quaternion.AngleAxis(90, Vector3.up);
		Run(1);
		Assert.Equal(start, player.position);
		Assert.Equal(Quaternion.identity, player.rotation);
		Assert.Equal("Die", Played().Last());
	}

	[Fact]
	public void DestroyedBaloonsScoreShowWhatTheyHidAndFloatingBaloonsRise() {
		Load("Tutorial");
		Baloon first = FindBaloon("Baloon 1");
		GameObject hidden = first.m_enableOnDestroy[0];
		GameObject linked = new GameObject("Linked");
		first.m_destroyOnDestroy.Add(linked);
		Assert.False(hidden.activeSelf);

		// Destroying a balloon directly still scores 5, plays Pop, shows what it hid and destroys
		// what was linked to it.
		Object.Destroy(first.gameObject);
		Assert.Equal(5, Level.Instance.m_score);
		Assert.Equal(new[] { "Pop" }, Played());
		Assert.True(hidden.activeSelf);
		Assert.True(linked == null);

		GameObject spikes = new GameObject("Spikes");
		spikes.AddComponent<DestroyBaloons>();
		Baloon second = FindBaloon("Baloon 2");
		// DestroyBaloons ignores the player's controller but destroys the balloon, which scores
		// like a pop.
		spikes.SendMessage("OnTriggerEnter", Object.FindObjectOfType<CharacterController>());
		spikes.SendMessage("OnTriggerEnter", second.GetComponent<Collider>());
		Assert.True(second == null);
		Assert.NotNull(Object.FindObjectOfType<CharacterController>());
		Assert.Equal(10, Level.Instance.m_score);

		float height = hidden.transform.position.y;
		// 150 steps are three seconds, and the revealed balloon rises at about 2 units per second.
		Run(150);
		Assert.InRange(hidden.GetComponent<Rigidbody>().velocity.y, 2.0f, 2.03f);
		Assert.True(hidden.transform.position.y > height + 2);
	}

	[Fact]
	public void EnteringTheGoalRecordsTheResultAndLoadsScoringTwoSecondsLater() {
		Load("Tutorial");
		Object.Destroy(FindBaloon("Baloon 2").gameObject);
		GameObject goal = Object.FindObjectOfType<Goal>().gameObject;
		// A wall entering the goal does nothing, and the player's second entry does not count
		// twice.
		goal.SendMessage("OnTriggerEnter", Object.FindObjectOfType<ApplyTexture>().GetComponent<Collider>());
		goal.SendMessage("OnTriggerEnter", Object.FindObjectOfType<CharacterController>());
		goal.SendMessage("OnTriggerEnter", Object.FindObjectOfType<CharacterController>());
		// 95 steps (1.9 seconds) after entry is still too early. By 105 steps (2.1 seconds),
		// Scoring is loaded.
		Run(95);
		Assert.Equal("Tutorial", Application.loadedLevelName);

		Run(10);
		Assert.Equal("Scoring", Application.loadedLevelName);
		Assert.Equal(new[] { "Pop", "Victory" }, Played());
		ScoringData data = ScoringData.Instance;
		// Baloon 2 was destroyed, giving 5 of 15 in a time of 2. This is the tutorial's first
		// record, at index 0, and it is not perfect because 5 is short of 15.
		Assert.Equal(new[] { 5, 15, 2 }, new[] { data.Score, data.MaxScore, data.Time });
		Assert.True(data.NewRecord);
		HighScoreData best = HighScores.Instance.Scores[0];
		Assert.Equal(new[] { 5, 2 }, new[] { best.score, best.time });
		Assert.False(best.perfect);
	}

	[Fact]
	public void ScoringShowsTheResultAndANewRecordAndReturnsToTheMenu() {
		ScoringData.Instance.Set("Level 2", 10, 15, 30);
		Load("Scoring");
		// Scoring reads ScoringData again each step, as the changes below show after one step.
		Assert.Equal(new[] { "Score: 10 / 15", "Time: 30", "New Record!", "Okay!" }, Texts());

		// A full score beats 10 even though it is slower, and it adds PERFECT!.
		ScoringData.Instance.Set("Level 2", 15, 15, 40);
		Run(1);
		Assert.Equal(new[] { "Score: 15 / 15", "Time: 40", "New Record! PERFECT!", "Okay!" }, Texts());

		// Repeating the same result is not a new record.
		ScoringData.Instance.Set("Level 2", 15, 15, 40);
		Run(1);
		Assert.Equal(new[] { "Score: 15 / 15", "Time: 40", "Okay!" }, Texts());

		Engine.Click("Okay!", k_step);
		// Okay loads the menu at once, with no step in between.
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void HighScoreKeepsTheBestRunOfEachLevel() {
		HighScores scores = HighScores.Instance;
		// Traced rules: 0 points on an empty entry is no record, 10 beats nothing and 5 loses to
		// 10. An equal score needs a lower time, so 10 in 30 fails and 10 in 25 wins.
		Assert.False(scores.SetHighScore("Level 3", 0, 12, false));
		Assert.True(scores.SetHighScore("Level 3", 10, 30, false));
		Assert.False(scores.SetHighScore("Level 3", 5, 10, true));
		Assert.False(scores.SetHighScore("Level 3", 10, 30, true));
		Assert.True(scores.SetHighScore("Level 3", 10, 25, true));
		// Index 3 holds Level 3.
		HighScoreData best = scores.Scores[3];
		Assert.Equal(new[] { 10, 25 }, new[] { best.score, best.time });
		Assert.True(best.perfect);

		Assert.True(scores.SetHighScore("Level 3", 12, 90, false));
		// A higher score wins however slow it is. The same best object shows the new values, so
		// entries are updated in place, and a non-perfect run clears perfect.
		Assert.Equal(new[] { 12, 90 }, new[] { best.score, best.time });
		Assert.False(best.perfect);
		// Other levels keep their empty entries.
		Assert.Equal(0, scores.Scores[4].score);
	}

	[Fact]
	public void LevelScriptsShowHideAndDestroyTheirTargetsWhenThePlayerEnters() {
		CharacterController player = new GameObject("Player").AddComponent<CharacterController>();
		Collider rock = new GameObject("Rock").AddComponent<Collider>();

		GameObject bridge = new GameObject("Bridge");
		EnableOnTriggerEnter enabler = new GameObject("Enabler").AddComponent<EnableOnTriggerEnter>();
		enabler.m_targets.Add(bridge);

		GameObject reward = new GameObject("Reward");
		ActivateOnOthersActive activator = new GameObject("Activator").AddComponent<ActivateOnOthersActive>();
		activator.m_toActivate = reward;
		activator.m_dependencies.Add(bridge);

		GameObject crate = new GameObject("Crate");
		ParticleSystem splinters = crate.AddComponent<ParticleSystem>();
		ParticleSystem smoke = new GameObject("Smoke").AddComponent<ParticleSystem>();
		crate.AddComponent<EmitParticlesOnDestroy>().m_particleSystem = smoke.gameObject;
		Animator door = new GameObject("Door").AddComponent<Animator>();
		crate.AddComponent<PlayAnimationOnDestroy>().m_animator = door;
		DestroyOnTriggerEnter destroyer = new GameObject("Destroyer").AddComponent<DestroyOnTriggerEnter>();
		destroyer.m_toDestroy.Add(crate);

		MeshRenderer sign = new GameObject("Sign").AddComponent<MeshRenderer>();
		sign.enabled = false;
		sign.gameObject.AddComponent<VisibleOnStart>();

		Run(1);
		Assert.True(sign.enabled);
		Assert.False(bridge.activeSelf);
		Assert.False(reward.activeSelf);

		// Rock is not a CharacterController, so neither script reacts.
		enabler.gameObject.SendMessage("OnTriggerEnter", rock);
		destroyer.gameObject.SendMessage("OnTriggerEnter", rock);
		Run(1);
		Assert.False(bridge.activeSelf);
		Assert.False(crate == null);

		enabler.gameObject.SendMessage("OnTriggerEnter", player);
		destroyer.gameObject.SendMessage("OnTriggerEnter", player);
		Run(1);
		Assert.True(bridge.activeSelf);
		Assert.True(reward.activeSelf);
		// The crate is not removed straight away; its own particle system, splinters, plays first.
		Assert.True(splinters != null && splinters.isPlaying);

		// Once the splinters' duration has passed, the crate is gone, and its destruction starts
		// the smoke and sets the door's Running flag.
		Run((int)(splinters.duration / k_step));
		Assert.True(crate == null);
		Assert.True(smoke.isPlaying);
		Assert.True(door.GetBool("Running"));
	}

	[Fact]
	public void GeometryTilesItsTextureFacesAwayFromTheCameraAndKeepsItsRotation() {
		GameObject wall = new GameObject("Wall");
		wall.transform.localScale = new Vector3(5, 3, 7);
		MeshFilter filter = wall.AddComponent<MeshFilter>();
		wall.AddComponent<ApplyTexture>();
		new GameObject("Camera").AddComponent<Camera>();
		GameObject sign = new GameObject("Sign");
		sign.transform.position = new Vector3(3, 5, 4);
		sign.AddComponent<FaceCamera>();
		GameObject pillar = new GameObject("Pillar");
		pillar.transform.rotation = Quaternion.AngleAxis(30, Vector3.up);
		pillar.AddComponent<MaintainRotation>();
		Run(1);
		pillar.transform.rotation = Quaternion.identity;
		Run(1);

		Mesh mesh = filter.mesh;
		// 36 indices are six faces of two triangles of three vertices each, with no vertex shared.
		// Every vertex is a corner of the unit cube centred on the origin.
		Assert.Equal(Enumerable.Range(0, 36), mesh.triangles);
		Assert.All(mesh.vertices, vertex => Assert.Equal(new[] { 0.5f, 0.5f, 0.5f }, new[] { Math.Abs(vertex.x), Math.Abs(vertex.y), Math.Abs(vertex.z) }));
		// Face 0 spans x (3 tiles) and y (2), face 2 spans z (4) and y, face 4 spans x and z.
		foreach(int[] face in new[] { new[] { 0, 3, 2 }, new[] { 2, 4, 2 }, new[] { 4, 3, 4 } })
		{
			// Each face owns six consecutive vertices.
			Vector2[] uv = mesh.uv.Skip(face[0] * 6).Take(6).ToArray();
			Assert.Equal(new[] { face[1], face[2] }, new[] { (int)uv.Max(point => point.x), (int)uv.Max(point => point.y) });
		}
		// The camera is at the origin and the sign at (3, 5, 4), so the horizontal direction away
		// is (3, 4) / 5 = (0.6, 0.8), with height dropped.
		AssertNear(new Vector3(0.6f, 0, 0.8f), sign.transform.rotation * Vector3.forward);
		// The rotation set by hand was undone on the next step, back to 30 degrees.
		Assert.Equal(Quaternion.AngleAxis(30, Vector3.up), pillar.transform.rotation);
	}

	[Fact]
	public void SoundsPlayAClipFromTheirOwnListAndNothingWithoutOne() {
		GameObject go = new GameObject("Sounds");
		Sounds sounds = go.AddComponent<Sounds>();
		AudioClip[] pops = { new AudioClip { name = "Pop 1" }, new AudioClip { name = "Pop 2" } };
		sounds.m_popSounds.AddRange(pops);
		sounds.m_jumpSounds.Add(new AudioClip { name = "Jump" });
		Run(1);

		for(int ii = 0; ii < 40; ++ii)
		{
			Sounds.Play(Sounds.Sound.Pop);
		}
		Sounds.Play(Sounds.Sound.Shoot);
		// Exactly 40 clips played: Shoot has an empty list and plays nothing, and both pop clips
		// were used across the 40 plays.
		Assert.Equal(40, Engine.Played.Count);
		Assert.All(pops, pop => Assert.Contains(pop, Engine.Played));

		Object.Destroy(go);
		// With the Sounds object destroyed, Play adds nothing.
		Sounds.Play(Sounds.Sound.Jump);
		Assert.Equal(40, Engine.Played.Count);
	}

	[Fact]
	public void EscapeTogglesFullScreenAndLeavingItFreesTheCursor() {
		Load("Main Menu");
		Input.SetHeld("Escape", true);
		// Holding Escape for three steps toggles full screen only once.
		Run(3);
		Input.SetHeld("Escape", false);
		Run(1);
		Assert.True(Screen.fullScreen);

		Screen.lockCursor = true;
		Screen.showCursor = false;
		Press("Escape");
		// Leaving full screen also unlocks and shows the cursor.
		Assert.False(Screen.fullScreen);
		Assert.False(Screen.lockCursor);
		Assert.True(Screen.showCursor);
	}

	[Fact]
	public void PullIsCappedAtFull() {
		Load("Tutorial");
		// 150 held steps are three seconds, yet the velocity stops at 50.
		Assert.Equal(50, Shoot(150).m_velocity);
	}
}
