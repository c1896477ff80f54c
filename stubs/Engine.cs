// Stand-in for the Unity 4 engine's frame loop, time, input, screen, GUI and scene loading, not the
// engine itself. Engine is the host's side: the example and the tests call Engine.Step once a frame,
// build the scenes in Engine.BuildScene and send the trigger messages that physics would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class DrawnItem {
		public Rect rect;
		public string text;
		public Texture texture;
	}

	public static class Engine {

		private class Routine {
			public Component m_owner;
			public IEnumerator m_routine;
			public float m_resumeTime;
		}

		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static string s_levelToLoad;
		internal static Dictionary<GameObject, float> s_toDestroy = new Dictionary<GameObject, float>();

		private static List<Routine> s_routines = new List<Routine>();
		private static double s_time;

		// Builds the scene of the given name when Application.LoadLevel asks for it.
		public static Action<string> BuildScene;

		// What OnGUI drew in the last step.
		public static List<DrawnItem> Drawn = new List<DrawnItem>();

		// Every clip that an AudioSource has played.
		public static List<AudioClip> Played = new List<AudioClip>();

		public static void Reset() {
			s_objects.ForEach(go => go.m_destroyed = true);
			s_objects.Clear();
			s_routines.Clear();
			s_toDestroy.Clear();
			s_levelToLoad = null;
			s_time = 0;
			Time.time = 0;
			BuildScene = null;
			Drawn.Clear();
			Played.Clear();
			Input.s_held.Clear();
			Input.s_wasHeld.Clear();
			Input.s_axes.Clear();
			Screen.width = 1920;
			Screen.height = 1080;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			Screen.fullScreen = false;
		}

		public static void Step(float deltaTime) {
			s_time += deltaTime;
			Time.time = (float)s_time;
			Time.deltaTime = deltaTime;

			ForEach(false, component => {
				if(!component.m_woken)
				{
					component.m_woken = true;
					Send(component, "Awake");
				}
			});
			ForEach(true, behaviour => {
				if(!behaviour.m_started)
				{
					behaviour.m_started = true;
					Send(behaviour, "Start");
				}
			});
			// FixedUpdate runs once a step with the step's deltaTime here; Unity runs it zero or
			// more times a frame at a fixed timestep.
			Call("FixedUpdate");
			ForEach(false, component => {
				Rigidbody body = component as Rigidbody;
				if(body != null && !body.isKinematic)
				{
					if(body.useGravity)
					{
						body.velocity += Physics.gravity * deltaTime;
					}
					body.transform.position += body.velocity * deltaTime;
				}
			});
			Call("Update");
			foreach(Routine routine in s_routines.ToArray())
			{
				// An inactive object's routines go on running here; Unity stops a GameObject's
				// coroutines when it is deactivated.
				if(routine.m_owner == null)
				{
					s_routines.Remove(routine);
				}
				else if(Time.time >= routine.m_resumeTime)
				{
					Resume(routine);
				}
			}
			foreach(GameObject go in s_toDestroy.Where(pair => Time.time >= pair.Value).Select(pair => pair.Key).ToArray())
			{
				s_toDestroy.Remove(go);
				Destroy(go);
			}
			Drawn.Clear();
			Call("OnGUI");

			Input.s_wasHeld = new HashSet<string>(Input.s_held);

			if(s_levelToLoad != null)
			{
				string levelName = s_levelToLoad;
				s_levelToLoad = null;
				s_objects.ToList().ForEach(Destroy);
				s_routines.Clear();
				BuildScene(levelName);
			}
		}

		// Clicks the button whose text starts with the given text: pressed over it for one step,
		// released the next.
		public static void Click(string text, float deltaTime) {
			Rect rect = Drawn.First(item => item.text != null && item.text.StartsWith(text)).rect;
			Input.mousePosition = new Vector3(rect.x + rect.width / 2, Screen.height - rect.y - rect.height / 2, 0);
			Input.SetHeld("Mouse0", true);
			Step(deltaTime);
			Input.SetHeld("Mouse0", false);
			Step(deltaTime);
		}

		// Visits the components of active objects; with running, only the enabled behaviours that
		// have woken.
		private static void ForEach(bool running, Action<Component> action) {
			foreach(GameObject go in s_objects.ToArray())
			{
				foreach(Component component in go.m_components.ToArray())
				{
					Behaviour behaviour = component as Behaviour;
					if(go.activeSelf && !go.m_destroyed && (!running || behaviour != null && behaviour.enabled && behaviour.m_woken))
					{
						action(component);
					}
				}
			}
		}

		private static void Call(string methodName) {
			ForEach(true, behaviour => {
				if(behaviour.m_started)
				{
					Send(behaviour, methodName);
				}
			});
		}

		internal static void Send(Component component, string methodName, params object[] args) {
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method == null || method.GetParameters().Length != args.Length)
			{
				return;
			}

			IEnumerator routine = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if(routine != null)
			{
				Routine started = new Routine { m_owner = component, m_routine = routine };
				s_routines.Add(started);
				Resume(started);
			}
		}

		private static void Resume(Routine routine) {
			if(!routine.m_routine.MoveNext())
			{
				s_routines.Remove(routine);
				return;
			}
			// Any yielded value but WaitForSeconds, a nested coroutine included, waits one step
			// here; Unity waits for a yielded coroutine to finish.
			WaitForSeconds wait = routine.m_routine.Current as WaitForSeconds;
			routine.m_resumeTime = Time.time + (wait == null ? 0 : wait.m_seconds);
		}

		internal static void Destroy(GameObject go) {
			if(go.m_destroyed)
			{
				return;
			}
			go.m_destroyed = true;
			s_objects.Remove(go);
			foreach(Component component in go.m_components)
			{
				if(component.m_woken)
				{
					Send(component, "OnDestroy");
				}
			}
		}
	}

	public static class Time {

		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		Escape,
	}

	// Buttons ("Jump"), keys (a KeyCode's name) and mouse buttons ("Mouse0") are held by name.
	public static class Input {

		internal static HashSet<string> s_held = new HashSet<string>();
		internal static HashSet<string> s_wasHeld = new HashSet<string>();
		internal static Dictionary<string, float> s_axes = new Dictionary<string, float>();

		public static Vector3 mousePosition;

		public static void SetHeld(string control, bool held) {
			if(held)
			{
				s_held.Add(control);
			}
			else
			{
				s_held.Remove(control);
			}
		}

		public static void SetAxis(string axisName, float value) {
			s_axes[axisName] = value;
		}

		/// <summary>
		/// An axis never set reads 0 here; Unity throws for a name not set up in its input manager.
		/// </summary>
		public static float GetAxis(string axisName) {
			float value;
			s_axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButton(string buttonName) {
			return s_held.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key) {
			return s_held.Contains(key.ToString()) && !s_wasHeld.Contains(key.ToString());
		}

		public static bool GetMouseButtonDown(int button) {
			return s_held.Contains("Mouse" + button) && !s_wasHeld.Contains("Mouse" + button);
		}

		public static bool GetMouseButtonUp(int button) {
			return !s_held.Contains("Mouse" + button) && s_wasHeld.Contains("Mouse" + button);
		}
	}

	public static class Screen {

		public static int width = 1920;
		public static int height = 1080;
		public static bool lockCursor;
		public static bool showCursor = true;
		public static bool fullScreen;
	}

	public static class Application {

		public static string loadedLevelName { get; private set; }

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Engine.s_levelToLoad = name;
		}
	}

	public static class Physics {

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public struct LayerMask {

		public static int NameToLayer(string layerName) {
			// Only these two names are known here; Unity looks up the layers set in the project.
			return layerName == "Default" ? 0 : layerName == "Baloons" ? 8 : -1;
		}
	}

	public class WaitForSeconds {

		internal float m_seconds;

		public WaitForSeconds(float seconds) {
			m_seconds = seconds;
		}
	}

	public class GUIStyle {

		public int fontSize;
	}

	// GUI rects have y from the top of the screen; Input.mousePosition has y from the bottom.
	public static class GUI {

		public static void Label(Rect position, string text) {
			Engine.Drawn.Add(new DrawnItem { rect = position, text = text });
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			// The style is ignored here; Unity draws the text with it.
			Label(position, text);
		}

		/// <summary>
		/// Here a release over the button counts wherever the press was; Unity also needs the press
		/// to be over the button.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Label(position, text);
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void DrawTexture(Rect position, Texture image) {
			Engine.Drawn.Add(new DrawnItem { rect = position, texture = image });
		}
	}
}
