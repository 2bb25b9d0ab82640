// Stand-in for the Unity engine: game objects and the components that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies a game object with copies of its components into the scene as "NAME(Clone)".
		public static Object Instantiate(Object original)
		{
			// Only GameObjects can be copied here. Component fields are copied as they are, so
			// references into the original are not redirected to the copy as Unity does.
			var from = (GameObject)original;
			var copy = new GameObject(from.name + "(Clone)");
			copy.components.Clear();
			foreach (var c in from.components) copy.Add(c.Copy());
			copy.SetActive(from.activeSelf);
			return copy;
		}

		// The object leaves the scene t seconds later; null is ignored.
		public static void Destroy(Object obj, float t = 0f)
		{
			// Only GameObjects are destroyed here. A destroyed object does not compare equal to
			// null, unlike in Unity.
			if (obj is GameObject g) Engine.destroys.Add(new KeyValuePair<GameObject, float>(g, Engine.time + t));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public void SetActive(bool value) { active = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component, new() { var c = new T(); Add(c); return c; }

		// Active objects only, as in Unity.
		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.active && g.name == name); }

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is Transform t) transform = t;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal override Component Copy() { var c = (MonoBehaviour)base.Copy(); c.started = false; return c; }
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;

		public void Translate(Vector3 translation) { position = position + translation; }

		// Turns the position round point about axis by angle degrees, and the rotation with it.
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var k = axis.normalized;
			var v = position - point;
			float r = angle * MathF.PI / 180f, cos = MathF.Cos(r), sin = MathF.Sin(r);
			var cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			float dot = k.x * v.x + k.y * v.y + k.z * v.z;
			position = point + v * cos + cross * sin + k * (dot * (1f - cos));
			// Unity keeps eulerAngles within 0 to 360; here the angle keeps growing.
			eulerAngles = eulerAngles + k * angle;
		}
	}

	// An orthographic camera: orthographicSize is half the screen's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// Unity picks the camera tagged MainCamera; this takes the first live camera.
		/// </summary>
		public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize * 2f / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	}

	public class ParticleRenderer : Component
	{
		public string sortingLayerName;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		public bool isKinematic;

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity = velocity + force * ((mode == ForceMode2D.Impulse ? 1f : Time.deltaTime) / mass);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual Vector2 half { get { return Vector2.zero; } }

		// Bounding boxes are enough for this game.
		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return MathF.Abs(a.x - b.x) < half.x + other.half.x && MathF.Abs(a.y - b.y) < half.y + other.half.y;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 half { get { return new Vector2(radius, radius); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		internal override Vector2 half { get { return size * 0.5f; } }
	}
}
