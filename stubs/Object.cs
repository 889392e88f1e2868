// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): the hierarchy, active state and the lifecycle messages.
// No rendering; Engine (Engine.cs) stands for the player loop that drives them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString () { return name; }

		public static T Instantiate<T> (T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = source.clone (map, null);
			// As Unity does, references inside the copied hierarchy point at the copies.
			foreach (Object clone in map.Values) {
				for (Type type = clone.GetType (); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue (clone) is Object value && map.TryGetValue (value, out Object mapped))
							field.SetValue (clone, mapped);
					}
				}
			}
			// wake sends Awake even when the copy is inactive, whereas Unity waits for an
			// instantiated object's first activation.
			copy.wake ();
			return (T)map [original];
		}

		/// <summary>Active objects, or the components of active objects, of that type.</summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.Prepend<Object> (o)).OfType<T> ().ToArray ();
		}

		internal Object copy_fields () { return (Object)MemberwiseClone (); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active_self = true;

		public GameObject (string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			Type transform_type = components.FirstOrDefault (t => typeof(Transform).IsAssignableFrom (t)) ?? typeof(Transform);
			transform = (Transform)Activator.CreateInstance (transform_type);
			transform.gameObject = this;
			this.components.Add (transform);
			Engine.objects.Add (this);
			foreach (Type type in components)
				if (!typeof(Transform).IsAssignableFrom (type)) AddComponent (type);
		}

		public bool activeSelf { get { return active_self; } }

		public bool activeInHierarchy {
			get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was_active = activeInHierarchy;
			active_self = value;
			if (!was_active && activeInHierarchy) wake ();
			else if (was_active && !activeInHierarchy) sleep ();
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		/// <summary>
		/// On an active object Awake then OnEnable run at once; on an inactive one they wait for its
		/// first activation.
		/// </summary>
		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			if (activeInHierarchy) wake_component (component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>Calls the method of that name, private or public, on every script of this object.</summary>
		public void SendMessage (string methodName, params object[] args)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Engine.send (script, methodName, args);
		}

		internal void wake ()
		{
			foreach (Component component in components.ToList ()) wake_component (component);
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf) child.gameObject.wake ();
		}

		void wake_component (Component component)
		{
			if (!(component is MonoBehaviour script)) return;
			if (!script.awoken) {
				script.awoken = true;
				Engine.send (script, "Awake");
			}
			if (script.enabled && activeInHierarchy) Engine.send (script, "OnEnable");
		}

		void sleep ()
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				if (script.awoken && script.enabled) Engine.send (script, "OnDisable");
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf) child.gameObject.sleep ();
		}

		internal GameObject clone (Dictionary<Object, Object> map, Transform parent)
		{
			var copy = (GameObject)copy_fields ();
			map [this] = copy;
			copy.components = new List<Component> ();
			foreach (Component component in components) {
				var component_copy = (Component)component.copy_fields ();
				component_copy.gameObject = copy;
				if (component_copy is MonoBehaviour script) script.awoken = script.started = false;
				copy.components.Add (component_copy);
				map [component] = component_copy;
			}
			copy.transform = (Transform)map [transform];
			copy.transform.children = new List<Transform> ();
			copy.transform.parent_transform = parent;
			if (parent != null) parent.children.Add (copy.transform);
			Engine.objects.Add (copy);
			foreach (Transform child in transform.children) child.gameObject.clone (map, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal Transform parent_transform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get { return parent_transform; } }

		public Vector3 position {
			// Only the parents' offsets are added here, while Unity also applies the parents'
			// rotation and scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		public void SetParent (Transform parent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (parent_transform != null) parent_transform.children.Remove (this);
			parent_transform = parent;
			if (parent != null) parent.children.Add (this);
			if (worldPositionStays) position = world;
		}
	}

	public class RectTransform : Transform
	{
	}
}
