// The example host: does the Unity engine's part for the scripts in src/ (scene, frames, input,
// messages) and reads one command a line from standard input; README.md lists the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Keeps the set of components that have had Start so far, and a flag that ends both the input loop
/// and the frame loop. The set is never cleared, so Load does not make a kept component start
/// again.
/// </summary>
static class Program {
	static readonly HashSet<Component> started = new HashSet<Component>();
	static bool quit;

	static void Main() {
		// Makes float.Parse and the printed numbers use a dot as the decimal mark on any machine,
		// so "wheel 0.1" parses and the output matches the tests.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// A script that calls Application.Quit raises quitting. The loop below then reads no
		// further line, and Frames stops before its next frame.
		Application.quitting += () => quit = true;
		// This is a fixed step, so "frame 60" advances Time.time by one second: 60 × 1/60.
		Time.deltaTime = 1f / 60f;
		Load();
		string line;
		while (!quit && (line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				if (words.Length > 0) Run(words);
			} catch (Exception e) {
				// A bad command only prints the line with its error and does not stop the host.
				// Examples are a missing word (IndexOutOfRange), a number that does not parse, an
				// unknown key name, or an object that does not exist.
				Console.WriteLine(line + ": " + e.Message);
			}
		}
	}

	static void Run(string[] words) {
		switch (words[0]) {
		case "frame": Frames(words.Length > 1 ? int.Parse(words[1]) : 1); break;
		case "key":
			var key = Enum.Parse<KeyCode>(words[1]);
			// HashSet.Add returns false for a key that is already held, so a second "key W" before
			// "release" gives no new key-down.
			if (Input.keys.Add(key)) Input.keysDown.Add(key);
			break;
		case "mouse":
			var button = int.Parse(words[1]);
			Input.mousePosition = new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0f);
			if (Input.buttons.Add(button)) Input.buttonsDown.Add(button);
			break;
		// Only the held sets are cleared here. The down sets and the wheel are cleared after each
		// frame.
		case "release": Input.keys.Clear(); Input.buttons.Clear(); break;
		case "wheel": Input.scrollWheel = float.Parse(words[1]); break;
		case "target": Find("lookat").GetComponent<LookAt>().playerPosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3])); break;
		case "walk": Add("walker", Vector3.zero, typeof(CharacterController), typeof(TFFP)); break;
		case "click": Send(words[1], "OnMouseDown"); break;
		case "pick": SA_Singleton<UM_Camera>.instance.galleryFile = words[1]; break;
		case "share":
			var picture = new Texture2D(1, 1) { name = words[1] };
			picture.LoadImage(File.ReadAllBytes(words[1]));
			Send("game", "Share", picture);
			break;
		// Words that parse as whole numbers are passed as long and the rest as strings. For
		// example, "send gpgs SubmitScore_r best 1500" passes "best" and 1500L.
		case "send": Send(words[1], words[2], words.Skip(3).Select(w => long.TryParse(w, out var n) ? (object)n : w).ToArray()); break;
		case "load": Load(); break;
		default: Console.WriteLine("unknown command " + words[0]); break;
		}
	}

	/// <summary>Destroys the objects not marked DontDestroyOnLoad, calling OnDestroy, then makes the scene's objects.</summary>
	static void Load() {
		// The list is copied because Destroy removes each object from GameObject.all during the
		// loop. OnDestroy runs before Destroy, while the components are still live, since Call
		// skips destroyed ones.
		foreach (var go in GameObject.all.ToArray()) if (!go.dontDestroyOnLoad) {
			foreach (var c in go.components) Call(c, "OnDestroy");
			Object.Destroy(go);
		}
		Add("camera", Vector3.zero, typeof(Camera), typeof(TFOrbitCamera));
		Add("lookat", new Vector3(0f, 0f, 5f), typeof(LookAt));
		Add("lookat0", new Vector3(10f, 0f, 0f), typeof(LookAt0));
		Add("game", Vector3.zero, typeof(TFESC), typeof(TestAwake), typeof(SoomlaSetApiKey), typeof(SoomlaStart), typeof(SharePhotoBridge), typeof(ShowAD));
		Add("gpgs", Vector3.zero, typeof(MyGPGS), typeof(MyGPGS_Receiver));
		Add("icon", Vector3.zero, typeof(SetGooglePlayIcon));
		Add("portrait", Vector3.zero, typeof(LoadCustomPortraitButton));
	}

	/// <summary>Adds each component with its inspector fields set, then wakes it.</summary>
	static void Add(string name, Vector3 position, params Type[] types) {
		// Each component gets its fields and then its Awake before the next type is added. An
		// Awake therefore sees only the components listed before it on the same object.
		var go = new GameObject(name);
		go.transform.position = position;
		foreach (var type in types) {
			var c = go.AddComponent(type);
			switch (c) {
			case SoomlaSetApiKey apiKey: apiKey.fullApiKey = "full-key"; apiKey.freeApiKey = "free-key"; break;
			case SetGooglePlayIcon icon:
				icon.material = new Material { name = "icon" };
				icon.androidTex = new Texture2D(1, 1) { name = "android" };
				icon.iosTex = new Texture2D(1, 1) { name = "ios" };
				break;
			case LoadCustomPortraitButton portrait: portrait.material = new Material { name = "portrait" }; break;
			}
			Call(c, "Awake");
		}
	}

	/// <summary>Runs the frames, then prints each object whose position or rotation changed.</summary>
	static void Frames(int count) {
		// The before-picture also decides which objects are new: an object made during the frames
		// has no entry and is always printed.
		var before = GameObject.all.ToDictionary(go => go, Describe);
		for (var i = 0; i < count && !quit; i++) {
			Time.time += Time.deltaTime;
			// The list is taken anew each frame, so a component added during a frame gets Start
			// and Update from the next frame on. Every new component gets Start before any
			// component gets Update.
			var live = GameObject.all.SelectMany(go => go.components).ToList();
			foreach (var c in live) if (started.Add(c)) Call(c, "Start");
			foreach (var c in live) Call(c, "Update");
			// A down event and a wheel value last exactly one frame. With "frame 5", only the
			// first of the five frames sees them.
			Input.keysDown.Clear();
			Input.buttonsDown.Clear();
			Input.scrollWheel = 0f;
		}
		foreach (var go in GameObject.all) {
			var now = Describe(go);
			if (!before.TryGetValue(go, out var was) || was != now) Console.WriteLine(now);
		}
	}

	static string Describe(GameObject go) {
		// The third part is the rotated +Z axis; with no rotation it prints (0.00, 0.00, 1.00).
		return go.name + " " + go.transform.position + " " + go.transform.rotation * new Vector3(0f, 0f, 1f);
	}

	static GameObject Find(string name) {
		// GameObject.Find returns the earliest-made live object of that name, so an object kept
		// through Load answers before one that the Load made.
		var go = GameObject.Find(name);
		if (!go) throw new ArgumentException("no object " + name);
		return go;
	}

	/// <summary>SendMessage: one argument is passed alone, several as object[].</summary>
	static void Send(string name, string method, params object[] args) {
		var called = false;
		foreach (var c in Find(name).components.ToArray()) {
			// With two or more words, the whole array becomes the method's single object[]
			// argument. One argument or none is passed as is. A non-null return value is printed,
			// so a bool answer shows as True or False.
			called |= Call(c, method, args.Length > 1 ? new object[] { args } : args, out var result);
			if (result != null) Console.WriteLine(result);
		}
		if (!called) Console.WriteLine(name + " has no receiver for " + method);
	}

	static void Call(Component c, string method) { Call(c, method, new object[0], out _); }

	/// <summary>Calls the method, public or not, if the live component has it; prints what it throws.</summary>
	static bool Call(Component c, string method, object[] args, out object result) {
		result = null;
		// The lookup is by name only. A wrong argument count or type makes Invoke throw something
		// other than TargetInvocationException, which reaches the catch in Main.
		var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		// The check on the component skips one destroyed earlier in the same pass, such as by
		// another component's handler during Send.
		if (m == null || !c) return false;
		try {
			result = m.Invoke(c, args);
		} catch (TargetInvocationException e) {
			// An exception thrown inside the method is printed with its type name, and the method
			// still counts as called.
			Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
		return true;
	}
}
