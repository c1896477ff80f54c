// Stand-in for the Unity 4 engine's objects and components, not the engine itself: only what the
// game's scripts, MouseLook, the example and the tests call. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

#pragma warning disable 660, 661
	public class Object {

		public string name;

		internal bool m_destroyed;

		// As in the engine, a destroyed object, or a component of one, equals null.
		private static bool IsNull(Object obj) {
			return ReferenceEquals(obj, null) || obj.m_destroyed || obj is Component component && component.gameObject.m_destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Only a GameObject is accepted, and it goes at once without its children; Unity also
		/// takes components, destroys children too and waits for the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.Destroy((GameObject)obj);
		}

		// Destroys the object once t seconds have passed.
		public static void Destroy(Object obj, float t) {
			Engine.s_toDestroy[(GameObject)obj] = Time.time + t;
		}

		/// <summary>
		/// Components are copied field by field, so lists and arrays are shared with the original,
		/// and children are not copied; Unity copies the hierarchy and its serialized fields.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.layer = source.layer;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(Component component in source.m_components.Skip(1))
			{
				copy.Attach(component.Clone());
			}
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.s_objects.Where(go => go.activeSelf).SelectMany(go => go.m_components).OfType<T>().ToArray();
		}
	}
#pragma warning restore 660, 661

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {

		public Type m_type;

		public RequireComponent(Type requiredComponent) {
			m_type = requiredComponent;
		}
	}

	public class GameObject : Object {

		internal List<Component> m_components = new List<Component>();

		public int layer;

		public bool activeSelf { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			Attach(new Transform());
			Engine.s_objects.Add(this);
		}

		public Transform transform {
			get {
				return (Transform)m_components[0];
			}
		}

		/// <summary>
		/// Children of an inactive parent keep running here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component {
			return m_components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Awake waits for the next Engine.Step here; Unity calls it inside AddComponent.
		/// </summary>
		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type) {
			foreach(RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
			{
				if(!m_components.Any(required.m_type.IsInstanceOfType))
				{
					AddComponent(required.m_type);
				}
			}

			Component component = (Component)Activator.CreateInstance(type);
			// As the engine's serializer does, a null list or style field starts empty.
			foreach(FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type fieldType = field.FieldType;
				if(field.GetValue(component) == null && (fieldType == typeof(GUIStyle) || fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>)))
				{
					field.SetValue(component, Activator.CreateInstance(fieldType));
				}
			}
			Attach(component);
			return component;
		}

		internal void Attach(Component component) {
			component.m_gameObject = this;
			m_components.Add(component);
		}

		public void SendMessage(string methodName, object value) {
			foreach(Component component in m_components.ToArray())
			{
				Engine.Send(component, methodName, value);
			}
		}
	}

	public class Component : Object {

		internal GameObject m_gameObject;
		internal bool m_woken;
		internal bool m_started;

		public GameObject gameObject {
			get {
				return m_gameObject;
			}
		}

		public Transform transform {
			get {
				return m_gameObject.transform;
			}
		}

		public Rigidbody rigidbody {
			get {
				return GetComponent<Rigidbody>();
			}
		}

		public T GetComponent<T>() where T : Component {
			return m_gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			foreach(GameObject child in Engine.s_objects.ToArray())
			{
				if(found == null && child.transform.parent == transform)
				{
					found = child.transform.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		internal Component Clone() {
			Component copy = (Component)MemberwiseClone();
			copy.m_woken = false;
			copy.m_started = false;
			return copy;
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {

		private Transform m_parent;
		private Vector3 m_localPosition;
		private Quaternion m_localRotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get {
				// A parent's localScale is ignored here; Unity scales the child's offset by it.
				return m_parent == null ? m_localPosition : m_parent.position + m_parent.rotation * m_localPosition;
			}
			set {
				m_localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
			}
		}

		public Quaternion rotation {
			get {
				return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
			}
			set {
				m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
			}
		}

		// Setting the parent keeps the world position and rotation, as in the engine.
		public Transform parent {
			get {
				return m_parent;
			}
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				m_parent = value;
				position = worldPosition;
				rotation = worldRotation;
			}
		}
	}
}
