// The start: does Unity's part for the scripts of src/. It builds the scene, then reads commands, one a
// line, from standard input (README lists them), runs frames and passes on taps and button presses.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	public static void Main ()
	{
		// Invariant culture, so float.Parse reads "0.5" and numbers print with a dot on any
		// machine locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scene.build ();
		run (Console.In);
		Engine.Quit ();
	}

	public static void run (TextReader input)
	{
		for (string line = input.ReadLine (); line != null; line = input.ReadLine ()) {
			string[] words = line.Split (new char[]{ ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try {
				command (words);
			} catch (Exception e) {
				// Invoke wraps a script's exception in a TargetInvocationException, so the inner
				// message is the useful one. A failing line never stops the lines after it.
				Console.WriteLine ("error in '" + line + "': " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void command (string[] words)
	{
		switch (words [0]) {
		case "wait":
			Engine.Run (float.Parse (words [1]));
			break;
		case "tap":
			Engine.Tap (new Vector2 (float.Parse (words [1]), float.Parse (words [2])));
			Engine.Frame (Time.fixedDeltaTime);
			break;
		case "click":
			Engine.Click (find (words [1]));
			break;
		case "collide":
			Engine.Collide (find (words [1]), find (words [2]));
			break;
		case "press":
			// A word that names no object is tried as a type in the scripts' assembly, and its
			// static method is called with a null instance. If an object has the same name, the
			// object wins.
			Type type = Engine.Find (words [1]) == null ? typeof(STATIC_ATTR).Assembly.GetType (words [1]) : null;
			foreach (object script in type != null ? new object[]{ null } : find (words [1]).GetComponents<MonoBehaviour> ()) {
				MethodInfo method = (type ?? script.GetType ()).GetMethod (words [2], ALL);
				if (method == null) continue;
				// Words from the fourth on become the arguments, each converted to its parameter's
				// type. A parameter with no word takes its default value.
				object[] args = method.GetParameters ().Select ((p, i) => i + 3 < words.Length ? Convert.ChangeType (words [i + 3], p.ParameterType) : p.DefaultValue).ToArray ();
				object result = method.Invoke (script, args);
				if (method.ReturnType != typeof(void)) Console.WriteLine (words [2] + ": " + text_of (result));
				return;
			}
			// Also reached when the object has no script with that method, or when the type has no
			// such method.
			throw new Exception ("no script there has " + words [2]);
		case "set":
			set (words [1], words [2]);
			break;
		case "show":
			// A dot in the name means a field rather than an object.
			if (words.Length > 1 && words [1].Contains (".")) {
				object instance;
				Console.WriteLine (words [1] + ": " + text_of (field_of (words [1], out instance).GetValue (instance)));
				break;
			}
			// FindObjectsOfType lists only active objects, while tree walks every child of the
			// named object, inactive ones included.
			foreach (GameObject obj in words.Length > 1 ? tree (find (words [1])) : UnityEngine.Object.FindObjectsOfType<GameObject> ()) Console.WriteLine (describe (obj));
			break;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			break;
		}
	}

	static GameObject find (string name)
	{
		return Engine.Find (name) ?? throw new Exception ("no object named " + name);
	}

	/// <summary>TARGET is Type.field, Type.field[i] (a static) or NAME.field[i] (a script on the object NAME).</summary>
	static FieldInfo field_of (string target, out object instance)
	{
		// A target without a dot throws here, and run prints that as an error.
		string owner = target.Substring (0, target.IndexOf ('.'));
		// The index is dropped here: NAME.values[3] gives the field values.
		string field_name = target.Substring (owner.Length + 1).Split ('[') [0];
		instance = null;
		// A static field of a type is tried before a script field of an object. This is the
		// reverse of press, where an object name wins.
		FieldInfo field = typeof(STATIC_ATTR).Assembly.GetType (owner)?.GetField (field_name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
		if (field != null) return field;
		instance = Engine.Find (owner)?.GetComponents<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().GetField (field_name, ALL) != null);
		return instance?.GetType ().GetField (field_name, ALL) ?? throw new Exception ("no static or object field named " + target);
	}

	static void set (string target, string value)
	{
		object instance;
		FieldInfo field = field_of (target, out instance);
		// The index form writes one element into the array already held by the field; the field
		// keeps the same array.
		if (target.EndsWith ("]"))
			((Array)field.GetValue (instance)).SetValue (Convert.ChangeType (value, field.FieldType.GetElementType ()), int.Parse (target.Split ('[') [1].TrimEnd (']')));
		else
			field.SetValue (instance, Convert.ChangeType (value, field.FieldType));
	}

	/// <summary>A value on one line; an array's elements separated by spaces.</summary>
	static string text_of (object value)
	{
		// An int[] {1, 2} prints as "1 2"; null prints as an empty string.
		return value is Array array ? string.Join (" ", array.Cast<object> ()) : Convert.ToString (value);
	}

	/// <summary>
	/// Depth first, each object before its children.
	/// </summary>
	static System.Collections.Generic.IEnumerable<GameObject> tree (GameObject obj)
	{
		yield return obj;
		for (int i = 0; i < obj.transform.childCount; i++)
			foreach (GameObject child in tree (obj.transform.GetChild (i).gameObject)) yield return child;
	}

	/// <summary>What the screen shows of one object.</summary>
	static string describe (GameObject obj)
	{
		string line = obj.name + (obj.activeInHierarchy ? "" : " (inactive)") + ":";
		foreach (Component c in obj.GetComponents<Component> ()) {
			// The colour is listed only when it differs from white.
			if (c is Text text) line += " text \"" + text.text + "\"" + (text.color != Color.white ? " " + text.color : "");
			if (c is Image image && image.sprite != null) line += " image " + image.sprite;
			if (c is SpriteRenderer renderer && renderer.sprite != null) line += " sprite " + renderer.sprite;
			if (c is Animator anim) line += string.Concat (anim.parameters.Select (p => " " + p.Key + "=" + p.Value));
			if (c is LineRenderer lr) line += " line " + string.Join (" ", lr.positions) + " colours " + lr.startColor + " " + lr.endColor;
		}
		return line;
	}
}
