// A plain stand-in for the Unity engine: only the members that src/ calls, under Unity's names, and the few
// that the engine's part (example/) uses to lay a scene out and feed it. No rendering, physics, sound or device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal static List<GameObject> scene = new List<GameObject>();

		public static void Destroy(Object obj)
		{
			// Removes a GameObject from the scene at once, unlike Unity, which destroys objects
			// after the current frame's updates. A component passed here is not a GameObject, so
			// nothing is removed, whereas Unity removes that component.
			scene.Remove(obj as GameObject);
		}

		// The live GameObjects, or the live components of that type.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach(GameObject o in scene)
			{
				if(type.IsInstanceOfType(o)) found.Add(o);
				found.AddRange(o.components.FindAll(type.IsInstanceOfType));
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Renderer renderer => GetComponent(typeof(Renderer)) as Renderer;

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody2D rigidbody2D => GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
		public AudioSource audio => GetComponent(typeof(AudioSource)) as AudioSource;
		public GUITexture guiTexture => GetComponent(typeof(GUITexture)) as GUITexture;
		public Collider2D collider2D => GetComponent(typeof(Collider2D)) as Collider2D;

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class Animator : Behaviour { }
	public class Renderer : Behaviour { }
	public class GUIText : Behaviour { public string text; }
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class Collider2D : Behaviour { public bool isTrigger; }
	public class BoxCollider2D : Collider2D { public Vector2 size; }
	public class Collision2D { public GameObject gameObject; }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>
		/// Always straight up here, ignoring rotation, unlike Unity, where up follows the
		/// transform's rotation.
		/// </summary>
		public Vector3 up => new Vector3(0, 1, 0);

		public void Translate(float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				// The first object tagged MainCamera is taken even if its Camera is disabled,
				// unlike Unity, which returns only an enabled camera.
				GameObject o = scene.Find(s => s.tag == "MainCamera");
				return o == null ? null : o.GetComponent(typeof(Camera)) as Camera;
			}
		}

		// One pixel is one world unit; nothing is drawn.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3(p.x + transform.position.x, p.y + transform.position.y, p.z + transform.position.z);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 p)
		{
			return pixelInset.Contains(p);
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 p)
		{
			foreach(BoxCollider2D c in Object.FindObjectsOfType(typeof(BoxCollider2D)))
			{
				if(c.enabled && Math.Abs(p.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(p.y - c.transform.position.y) <= c.size.y / 2) return c;
			}
			return null;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Touch { public TouchPhase phase; public Vector2 position; }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Space }
	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Time { public static float deltaTime, time; }

	// Set each frame by the engine's part.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}

	// Records what the scripts ask for; nothing loads, quits or opens a browser.
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static bool isLoadingLevel, quitCalled;
		public static string openedURL;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			isLoadingLevel = true;
		}

		public static void Quit()
		{
			quitCalled = true;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}
}
