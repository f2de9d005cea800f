// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that src/
// and the example host call. Objects are plain data; the host (example/Program.cs) does the
// engine's part: it loads the scene, runs the frames, sets Input and Time and sends messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using StbImageSharp;
using StbImageWriteSharp;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {
		public string name;
		bool destroyed;

		public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

		/// <summary>
		/// Destruction here takes effect at once: the object leaves GameObject.all and
		/// GameObject.Find immediately. In Unity, Destroy is delayed until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			if (obj is Component component) component.gameObject.components.Remove(component);
			if (obj is GameObject go) {
				GameObject.all.Remove(go);
				foreach (var c in go.components) c.destroyed = true;
			}
		}

		/// <summary>
		/// Only a GameObject is accepted here; a component throws InvalidCastException. Unity also
		/// accepts a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).dontDestroyOnLoad = true; }
	}

	public sealed class GameObject : Object {
		/// <summary>The live objects, in the order they were made.</summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform = new Transform();
		public bool dontDestroyOnLoad;

		public GameObject(string name) { this.name = name; all.Add(this); }

		public static GameObject Find(string name) { return all.Find(go => go.name == name); }

		/// <summary>
		/// Awake is not called here, unlike Unity, where AddComponent on an active object runs
		/// Awake at once. The host calls it instead.
		/// </summary>
		public Component AddComponent(Type componentType) {
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public sealed class Camera : Behaviour {
		/// <summary>The first live camera.</summary>
		public static Camera main { get { return GameObject.all.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
	}

	/// <summary>No physics engine runs: the ground is the plane y = 0.</summary>
	public sealed class CharacterController : Component {
		public void Move(Vector3 motion) {
			var p = transform.position + motion;
			p.y = Math.Max(p.y, 0f);
			transform.position = p;
		}
	}

	public sealed class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		/// <summary>Turns +Z towards the point, with Y up.</summary>
		public void LookAt(Vector3 worldPosition) {
			var d = (worldPosition - position).n;
			if (d == N.Vector3.Zero) return;
			d = N.Vector3.Normalize(d);
			rotation = new Quaternion(N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), -MathF.Asin(d.Y), 0f));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.n * d); }

		public override string ToString() {
			Func<float, double> round = f => Math.Round(f, 2) + 0.0; // no "-0.00"
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", round(x), round(y), round(z));
		}
	}

	public struct Quaternion {
		const float Deg2Rad = MathF.PI / 180f;
		internal N.Quaternion q;

		internal Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), angle * Deg2Rad));
		}

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion rotation, Vector3 point) { return new Vector3(N.Vector3.Transform(point.n, rotation.q)); }
	}

	public static class Mathf {
		/// <summary>
		/// Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which does not
		/// throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	}

	public enum KeyCode { A, D, S, W, Escape, LeftShift }

	/// <summary>Set by the host each frame.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static float scrollWheel;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>();

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		/// <summary>
		/// Any axis but the scroll wheel gives 0 here, whereas Unity throws ArgumentException for
		/// an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scrollWheel : 0f; }
	}

	/// <summary>Set by the host each frame.</summary>
	public static class Time {
		public static float time, deltaTime;
	}

	public sealed class Material : Object {
		Texture texture;

		/// <summary>Setting it prints what the material now shows.</summary>
		public Texture mainTexture {
			get { return texture; }
			set {
				texture = value;
				Debug.Log(name + " shows " + value.name + " (" + value.width + "x" + value.height + ")");
			}
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	/// <summary>RGBA pixels; decoded with StbImageSharp, encoded with StbImageWriteSharp.</summary>
	public sealed class Texture2D : Texture {
		byte[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		public bool LoadImage(byte[] data) {
			ImageResult image;
			try {
				image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			} catch (Exception) {
				return false;
			}
			width = image.Width;
			height = image.Height;
			pixels = image.Data;
			return true;
		}

		public byte[] EncodeToJPG() {
			var stream = new MemoryStream();
			new ImageWriter().WriteJpg(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
			return stream.ToArray();
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application {
		public static event Action quitting;

		/// <summary>The folder that the program runs in.</summary>
		public static string persistentDataPath { get { return Environment.CurrentDirectory; } }

		/// <summary>
		/// Here this only raises quitting, and the host stops reading. Unity quits the player.
		/// </summary>
		public static void Quit() { quitting?.Invoke(); }
	}
}
