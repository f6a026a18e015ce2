// Stand-in for the Unity engine's objects and components: game objects, transforms, scripts, camera, colliders, audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original)
		{
			// This cast accepts only game objects, unlike Unity, which can also instantiate a
			// component or other Object.
			return Engine.Clone((GameObject) original, null, Quaternion.identity);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject) original, position, rotation);
		}

		public static void Destroy (Object obj)
		{
			// The cast takes only game objects, unlike Unity, which also destroys a single
			// component.
			Engine.destroyed.Add((GameObject) obj);
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public int layer;
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Unlike Unity, no OnEnable or OnDisable is sent, and a script made active for the
			// first time wakes only at the next frame's Start pass.
			active = value;
		}

		public Component AddComponent (string className)
		{
			return AddComponent(Type.GetType("UnityEngine." + className));
		}

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent(typeof(T));
		}

		Component AddComponent (Type type)
		{
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T>();
		}

		internal Component Copy ()
		{
			return (Component) MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	/// <summary>
	/// A child follows its parent's position; rotation is held in world space and scale is kept
	/// but not applied.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				// Unlike Unity, which keeps the world position when the parent changes, this keeps
				// localPosition.
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>
		/// Heading from the pitch (x) and yaw (y) angles.
		/// </summary>
		public Vector3 forward
		{
			get
			{
				double pitch = rotation.eulerAngles.x * Math.PI / 180, yaw = rotation.eulerAngles.y * Math.PI / 180;
				return new Vector3((float) (Math.Sin(yaw) * Math.Cos(pitch)), (float) -Math.Sin(pitch), (float) (Math.Cos(yaw) * Math.Cos(pitch)));
			}
		}

		public Transform Find (string childName)
		{
			return children.Find(c => c.gameObject.name == childName);
		}

		public void Rotate (Vector3 eulerAngles)
		{
			rotation.eulerAngles += eulerAngles;
		}

		public void Translate (Vector3 translation)
		{
			position += translation;
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList().GetEnumerator();
		}
	}

	/// <summary>
	/// Screen coordinates equal world ones; a ray runs from the camera through the point.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Unlike Unity, which looks for a camera tagged MainCamera, this takes the first
			// object with any camera.
			get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return position;
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray(transform.position, position - transform.position);
		}
	}

	/// <summary>
	/// A sphere of this radius round its object.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 1f;
	}

	/// <summary>
	/// Keeps the state of playing; no sound is made.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
	}
}
