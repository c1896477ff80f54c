// Does the engine's part: builds each scene in code when it is loaded, then plays one session
// through the stand-in engine and prints what the screens draw and the sounds play.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Example {

	/// <summary>
	/// Seconds per frame step, so 50 steps make one second. That is how Shoot's 50-step hold draws
	/// the bow for one second.
	/// </summary>
	private const float k_step = 0.02f;

	/// <summary>
	/// Index of the first entry in Engine.Played not yet printed. It persists across Run calls, so
	/// each sound is printed exactly once and in the order it played.
	/// </summary>
	private static int s_soundsPrinted;

	/// <summary>
	/// Engine calls this through the delegate set in Main whenever a level loads. Any name other
	/// than the three menu scenes falls to the default case, so "Tutorial" and "Level 1" get the
	/// same level.
	/// </summary>
	public static void BuildScene(string name) {
		switch(name)
		{
		case "Main Menu":
			GameObject menu = new GameObject("Menu");
			menu.AddComponent<Menu>().m_style.fontSize = 40;
			menu.AddComponent<MinFullScreen>();
			break;
		case "About":
			About about = new GameObject("About").AddComponent<About>();
			about.m_textStyle.fontSize = 60;
			about.m_buttonStyle.fontSize = 40;
			break;
		case "Scoring":
			Scoring scoring = new GameObject("Scoring").AddComponent<Scoring>();
			scoring.m_textStyle.fontSize = 60;
			scoring.m_buttonStyle.fontSize = 40;
			break;
		default:
			BuildLevel();
			break;
		}
	}

	// One small level stands for the tutorial and every level.
	private static void BuildLevel() {
		// Level wakes first, so that it counts every balloon before any is hidden.
		new GameObject("Level").AddComponent<Level>();
		new GameObject("Hud").AddComponent<Hud>().m_style.fontSize = 40;

		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(0, 1, 0);
		// Starts grounded so a jump press is accepted from the first frame.
		player.AddComponent<CharacterController>().isGrounded = true;
		// The player's MouseLook only yaws and the camera's only pitches. The camera is a child of
		// the player, so it turns with the player and adds its own tilt.
		player.AddComponent<MouseLook>().sensitivityY = 0;

		GameObject camera = new GameObject("Camera");
		camera.transform.parent = player.transform;
		camera.AddComponent<Camera>();
		camera.AddComponent<MouseLook>().sensitivityX = 0;

		GameObject arrow = new GameObject("Arrow");
		arrow.AddComponent<Arrow>();
		arrow.AddComponent<Collider>();
		// Kept inactive as the template the bow copies when it fires.
		arrow.SetActive(false);

		GameObject bowObject = new GameObject("Bow");
		bowObject.transform.parent = player.transform;
		Bow bow = bowObject.AddComponent<Bow>();
		// Touch passes the entering object's Collider, so the bow needs one to enter the
		// dispenser.
		bowObject.AddComponent<Collider>();
		bow.m_arrowPrefab = arrow;
		// PrintScreen prints these names in brackets whenever one of the icons is drawn.
		bow.m_arrowIcon = new Texture { name = "Arrow Icon", width = 64, height = 64 };
		bow.m_arrowIconCrossedOut = new Texture { name = "Arrow Icon Crossed Out", width = 64, height = 64 };

		Sounds sounds = new GameObject("Sounds").AddComponent<Sounds>();
		sounds.m_jumpSounds.Add(new AudioClip { name = "Jump" });
		sounds.m_shootSounds.Add(new AudioClip { name = "Shoot" });
		sounds.m_popSounds.Add(new AudioClip { name = "Pop" });
		sounds.m_collectSounds.Add(new AudioClip { name = "Collect" });
		sounds.m_dieSounds.Add(new AudioClip { name = "Die" });
		sounds.m_victorySounds.Add(new AudioClip { name = "Victory" });
		sounds.m_arrowThudSounds.Add(new AudioClip { name = "ArrowThud" });
		sounds.m_drawSounds.Add(new AudioClip { name = "Draw" });

		Baloon first = AddBaloon("Baloon 1", new Vector3(-3, 2, 10));
		AddBaloon("Baloon 2", new Vector3(3, 2, 10));
		// Baloon 3 starts hidden and appears only when Baloon 1 is destroyed. Three balloons at 5
		// points each give the HUD's total of 15.
		first.m_enableOnDestroy.Add(AddBaloon("Baloon 3", new Vector3(0, 4, 12)).gameObject);

		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(0, 2, 20);
		wall.transform.localScale = new Vector3(10, 4, 1);
		wall.AddComponent<MeshFilter>();
		wall.AddComponent<ApplyTexture>();
		wall.AddComponent<Collider>();

		new GameObject("Arrow Dispenser").AddComponent<ArrowDispenser>().gameObject.AddComponent<Collider>();
		new GameObject("Goal").AddComponent<Goal>().gameObject.AddComponent<Collider>();
	}

	private static Baloon AddBaloon(string name, Vector3 position) {
		GameObject go = new GameObject(name);
		go.layer = LayerMask.NameToLayer("Baloons");
		go.transform.position = position;
		go.AddComponent<Floats>().rigidbody.useGravity = false;
		go.AddComponent<Collider>();
		return go.AddComponent<Baloon>();
	}

	public static void Main() {
		Engine.BuildScene = BuildScene;
		Application.LoadLevel("Main Menu");
		// Two steps let the new scene start and draw once before its screen is printed.
		Run(2);
		PrintScreen("Main menu");

		Engine.Click("0: Tutorial", k_step);
		// One step draws the scene that the click loaded.
		Run(1);
		PrintScreen("Tutorial");

		Arrow arrow = Shoot();
		// A hit in the first steps after release does not stick, so the arrow flies five more
		// steps before it touches the wall.
		Run(5);
		Touch(arrow, Object.FindObjectOfType<ApplyTexture>());
		Console.WriteLine("Arrow stuck in the wall: " + arrow.rigidbody.isKinematic);
		// The dispenser gives the bow back its single arrow. Without it, the next Shoot would fire
		// nothing.
		Touch(Object.FindObjectOfType<ArrowDispenser>(), Object.FindObjectOfType<Bow>());

		foreach(string name in new string[] { "Baloon 1", "Baloon 2", "Baloon 3" })
		{
			// Looked up by name on each pass, because Baloon 3 stays inactive, and so cannot be
			// found, until Baloon 1's pop enables it.
			Baloon baloon = Array.Find(Object.FindObjectsOfType<Baloon>(), b => b.gameObject.name == name);
			Touch(Shoot(), baloon);
			Touch(Object.FindObjectOfType<ArrowDispenser>(), Object.FindObjectOfType<Bow>());
			PrintScreen("HUD after " + name + " popped");
		}

		Touch(Object.FindObjectOfType<Goal>(), Object.FindObjectOfType<CharacterController>());
		// The goal loads Scoring about two seconds after it is entered, and 110 steps are 2.2
		// seconds.
		Run(110);
		PrintScreen("Scoring");

		Engine.Click("Okay!", k_step);
		Run(1);
		PrintScreen("Main menu");

		Engine.Click("About", k_step);
		Run(1);
		PrintScreen("About");

		Engine.Click("Awesome!", k_step);
		Run(1);
		PrintScreen("Main menu");
	}

	// Draws the bow for one second and lets go.
	private static Arrow Shoot() {
		Input.SetHeld("Mouse0", true);
		Run(50);
		Input.SetHeld("Mouse0", false);
		Run(1);
		// The prefab is inactive, so the fired copy is the one found.
		return Object.FindObjectOfType<Arrow>();
	}

	// Sends what the engine's physics would when one object enters another's trigger.
	private static void Touch(Component receiver, Component other) {
		Console.WriteLine(other.gameObject.name + " enters " + receiver.gameObject.name);
		receiver.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		// One step lets what the message set off take effect before the next action.
		Run(1);
	}

	private static void Run(int steps) {
		for(int ii = 0; ii < steps; ++ii)
		{
			Engine.Step(k_step);
			for(; s_soundsPrinted < Engine.Played.Count; ++s_soundsPrinted)
			{
				Console.WriteLine("Sound: " + Engine.Played[s_soundsPrinted].name);
			}
		}
	}

	private static void PrintScreen(string title) {
		Console.WriteLine("--- " + title);
		foreach(DrawnItem item in Engine.Drawn)
		{
			// Multi-line texts become one console line, with " | " between the lines. Items with
			// no text are icons and are printed by their texture name.
			Console.WriteLine(item.text != null ? item.text.Replace("\n", " | ") : "[" + item.texture.name + "]");
		}
	}
}
