// Stand-in for the third-party ObjectPool Unity script (its Spawn and Recycle extension methods),
// which no package registry serves: a small working pool of copies per prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
	internal static Dictionary<GameObject, Stack<GameObject>> waiting = new Dictionary<GameObject, Stack<GameObject>> ();
	internal static Dictionary<GameObject, GameObject> prefab_of = new Dictionary<GameObject, GameObject> ();

	public static T Spawn<T> (this T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		return prefab.gameObject.Spawn (position, rotation).GetComponent<T> ();
	}

	/// <summary>A recycled copy of the prefab where one waits, else a new copy; placed, then activated.</summary>
	public static GameObject Spawn (this GameObject prefab, Vector3 position, Quaternion rotation)
	{
		GameObject obj;
		if (waiting.TryGetValue (prefab, out Stack<GameObject> copies) && copies.Count > 0) {
			obj = copies.Pop ();
		} else {
			obj = Object.Instantiate (prefab);
			prefab_of [obj] = prefab;
		}
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive (true);
		return obj;
	}

	/// <summary>Deactivates the object and keeps it for its prefab's next Spawn.</summary>
	public static void Recycle (this GameObject obj)
	{
		obj.SetActive (false);
		if (!prefab_of.TryGetValue (obj, out GameObject prefab)) return;
		if (!waiting.ContainsKey (prefab)) waiting [prefab] = new Stack<GameObject> ();
		waiting [prefab].Push (obj);
	}
}
