// Stand-in for the Unity engine's built-in components that the scripts use (SpriteRenderer, Sprite,
// Animator, Rigidbody2D, Collider2D, Collision2D, AudioClip, AudioSource, LineRenderer): each keeps
// what is set on it so it can be read back; nothing is drawn, simulated or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A blank placeholder with a name.</summary>
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		/// <summary>Floats as set; a trigger that was set reads 1.</summary>
		public Dictionary<string, float> parameters = new Dictionary<string, float> ();

		public void SetTrigger (string name) { parameters [name] = 1; }

		public void SetFloat (string name, float value) { parameters [name] = value; }
	}

	public enum ForceMode2D { Force, Impulse }

	/// <summary>Forces add to the velocities as on a body of mass 1; nothing moves it.</summary>
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
		public Vector2 velocity;
		public float angularVelocity;

		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity = velocity + (mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime);
		}

		public void AddTorque (float torque) { angularVelocity += torque * Time.fixedDeltaTime; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		/// <summary>Prints the clip's name and volume.</summary>
		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("sound: " + clip + " at volume " + volume.ToString ("0.00", System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	public class LineRenderer : Component
	{
		public Vector3[] positions = new Vector3[2];
		public Color startColor = Color.white, endColor = Color.white;

		public void SetVertexCount (int count) { Array.Resize (ref positions, count); }

		public void SetPosition (int index, Vector3 position) { positions [index] = position; }

		public void SetColors (Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}
	}
}
