// Stand-in for the Unity engine (and the Android host app behind AndroidJavaClass): only the members
// that src/ and the player call, and the frame loop that runs the scene's behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine {
	public class Object {
		public string name;
		public static Object Instantiate(Object original) {
			// A non-GameObject asset comes back as the same object, where Unity's Instantiate
			// always makes a copy.
			return original is GameObject go ? go.Clone() : original;
		}
		/// <summary>
		/// Destroy acts at once and ignores anything but a GameObject. Unity defers destruction to
		/// the end of the frame and also removes components.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject go) {
				go.transform.parent = null;
				go.Drop();
			}
		}
		internal Object Copy() {
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) : this(name, true) {}
		// An asset (inScene false) is not in the scene until it is instantiated.
		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) {
				Engine.scene.Add(this);
			}
		}
		public void SetActive(bool value) {
			activeSelf = value;
		}
		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}
		/// <summary>
		/// Awake waits for the next Engine.Frame here, while Unity runs it inside AddComponent on
		/// an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public void SendMessage(string methodName, object value) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				MethodInfo method = c.GetType().GetMethod(methodName, Engine.anyMethod);
				if (method != null) {
					received = true;
					method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
				}
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
		internal GameObject Clone() {
			GameObject go = new GameObject(name + "(Clone)") { layer = layer, activeSelf = activeSelf };
			go.transform.localPosition = transform.localPosition;
			go.transform.localEulerAngles = transform.localEulerAngles;
			go.transform.localScale = transform.localScale;
			// Components are shallow copies that keep their awoken and started flags. So a copy of
			// a behaviour that already awoke gets no Awake or Start, unlike with Unity's
			// Instantiate.
			foreach (Component c in components.Skip(1)) {
				Component copy = (Component)c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Clone().transform.parent = go.transform;
			}
			return go;
		}
		internal void Drop() {
			Engine.scene.Remove(this);
			foreach (Transform child in transform.children) {
				child.gameObject.Drop();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
		// What the player's show prints for this component, or null.
		internal virtual string Show() {
			return null;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour {
		List<IEnumerator> routines = new List<IEnumerator>();
		public void StartCoroutine(IEnumerator routine) {
			routines.Add(routine);
			if (!Engine.Step(routine)) {
				routines.Remove(routine);
			}
		}
		// As in Unity, a name stops only the coroutines started by that name.
		Dictionary<IEnumerator, string> named = new Dictionary<IEnumerator, string>();
		public void StartCoroutine(string methodName, object value) {
			IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, Engine.anyMethod).Invoke(this, new[] { value });
			named[routine] = methodName;
			StartCoroutine(routine);
		}
		public void StopCoroutine(string methodName) {
			routines.RemoveAll(r => named.GetValueOrDefault(r) == methodName);
		}
		public void StopAllCoroutines() {
			routines.Clear();
		}
		internal void StepCoroutines() {
			foreach (IEnumerator r in routines.ToArray()) {
				if (routines.Contains(r) && !Engine.Step(r)) {
					routines.Remove(r);
				}
			}
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation {
			get => new Quaternion { eulerAngles = localEulerAngles };
			set => localEulerAngles = value.eulerAngles;
		}
		public Transform parent {
			get => parentTransform;
			// Local position and angles stay as they were, whereas assigning parent in Unity keeps
			// the world position and changes the local values.
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
			}
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		/// <summary>
		/// Each part prints in the default float format, such as (0, 90, 0), while Unity's ToString
		/// prints fixed decimals.
		/// </summary>
		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			// Math.Clamp throws when min exceeds max, where Unity's Mathf.Clamp does not.
			return Math.Clamp(value, min, max);
		}
	}

	public static class Time {
		/// <summary>
		/// A fixed step from targetFrameRate, not the measured frame time Unity gives. Unity's
		/// targetFrameRate also defaults to -1, not 60.
		/// </summary>
		public static float deltaTime => 1f / Application.targetFrameRate;
	}

	public static class Application {
		public static int targetFrameRate = 60;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
		public static void LogError(object message) {
			Console.WriteLine(message);
		}
	}

	public static class LayerMask {
		static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "laotou" };
		public static int NameToLayer(string layerName) {
			return Array.IndexOf(layers, layerName);
		}
	}

	public enum KeyCode { E, J, K, R, T }

	// The player sets these for one frame.
	public static class Input {
		internal static KeyCode? keyUp;
		internal static float mouseX, mouseY;
		internal static bool rightButton;
		public static int touchCount;
		public static bool GetKeyUp(KeyCode key) {
			return keyUp == key;
		}
		public static float GetAxis(string axisName) {
			return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
		}
		public static bool GetMouseButton(int button) {
			return button == 1 && rightButton;
		}
		internal static void Clear() {
			keyUp = null;
			mouseX = mouseY = 0;
			rightButton = false;
			touchCount = 0;
		}
	}

	public static class JsonUtility {
		public static T FromJson<T>(string json) {
			try {
				// Bad JSON or a non-object gives default here (null for a class), while Unity's
				// FromJson throws an ArgumentException.
				return JsonDocument.Parse(json).RootElement.ValueKind == JsonValueKind.Object
					? JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true }) : default;
			} catch (JsonException) {
				return default;
			}
		}
	}

	public class Texture : Object {}

	public class AudioClip : Object {
		public int samples;
		internal int frequency;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public int timeSamples;
		public bool isPlaying { get; private set; }
		public void Play() {
			isPlaying = clip != null;
		}
		public void Pause() {
			isPlaying = false;
		}
		public void Stop() {
			isPlaying = false;
			timeSamples = 0;
		}
		void Update() {
			if (isPlaying && (timeSamples += (int)(Time.deltaTime * clip.frequency)) >= clip.samples) {
				Stop();
			}
		}
		internal override string Show() {
			return clip == null ? "no clip" : clip.name + (isPlaying ? " playing" : " stopped") + " at sample " + timeSamples + " of " + clip.samples;
		}
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		public float time;
		public float length;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		internal List<AnimationClip> clips = new List<AnimationClip>();
		Dictionary<string, AnimationState> states;
		public AnimationState this[string name] {
			get {
				states ??= clips.ToDictionary(c => c.name, c => new AnimationState { length = c.length });
				return states.GetValueOrDefault(name);
			}
		}
	}

	// A real HTTP GET, through HttpClient's default proxy.
	public class WWW {
		Task download;
		byte[] data;
		long received, size;
		public string error;

		public WWW(string url) {
			download = Task.Run(async () => {
				try {
					using HttpClient client = new HttpClient();
					using HttpResponseMessage answer = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
					if (!answer.IsSuccessStatusCode) {
						error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
						return;
					}
					size = answer.Content.Headers.ContentLength ?? 0;
					Stream body = await answer.Content.ReadAsStreamAsync();
					MemoryStream got = new MemoryStream();
					byte[] buffer = new byte[8192];
					for (int n; (n = await body.ReadAsync(buffer)) > 0; received += n) {
						got.Write(buffer, 0, n);
					}
					data = got.ToArray();
				} catch (Exception e) {
					error = e.Message;
				}
			});
		}
		public bool isDone => download.IsCompleted;
		public float progress => isDone ? 1 : size > 0 ? (float)received / size : 0;
		public string text => Encoding.UTF8.GetString(data);
		public AssetBundle assetBundle => new AssetBundle { zip = new ZipArchive(new MemoryStream(data)) };
	}

	// A zip: each entry is an asset named as its file name less the extension.
	public class AssetBundle : Object {
		internal ZipArchive zip;

		public Object LoadAsset(string name) {
			ZipArchiveEntry entry = zip.Entries.FirstOrDefault(e => Path.GetFileNameWithoutExtension(e.Name) == name);
			switch (Path.GetExtension(entry?.Name)) {
			case ".png":
				return new Texture { name = name };
			case ".wav":
				byte[] wav = Read(entry);
				return new AudioClip { name = name, frequency = BitConverter.ToInt32(wav, 24), samples = BitConverter.ToInt32(wav, 40) / BitConverter.ToInt16(wav, 32) };
			case ".anim":
				return new AnimationClip { name = name, length = float.Parse(Encoding.UTF8.GetString(Read(entry)), System.Globalization.CultureInfo.InvariantCulture) };
			case ".prefab":
				GameObject asset = new GameObject(name, false);
				Animation animation = asset.AddComponent<Animation>();
				animation.clips = zip.Entries.Where(e => e.Name.EndsWith(".anim")).Select(e => (AnimationClip)LoadAsset(Path.GetFileNameWithoutExtension(e.Name))).ToList();
				animation.clip = animation.clips.FirstOrDefault();
				return asset;
			}
			return null;
		}
		static byte[] Read(ZipArchiveEntry entry) {
			MemoryStream read = new MemoryStream();
			entry.Open().CopyTo(read);
			return read.ToArray();
		}
	}

	// The Android host app: each call is printed as "host: method(args)".
	public class AndroidJavaObject : IDisposable {
		/// <summary>
		/// The call only prints; no Java method runs.
		/// </summary>
		public void Call(string methodName, params object[] args) {
			Console.WriteLine("host: " + methodName + "(" + string.Join(", ", args) + ")");
		}
		public void Dispose() {}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {}
		public T GetStatic<T>(string fieldName) {
			return (T)(object)new AndroidJavaObject();
		}
	}

	// The frame loop: Awake once, Start before the first Update, Update, then one step of each coroutine.
	internal static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static List<T> Shown<T>() {
			return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToList();
		}
		internal static void Frame() {
			foreach (Behaviour b in Shown<Behaviour>().Where(b => !b.awoken)) {
				b.awoken = true;
				Invoke(b, "Awake");
			}
			foreach (Behaviour b in Shown<Behaviour>().Where(b => b.enabled)) {
				if (!b.started) {
					b.started = true;
					Invoke(b, "Start");
				}
				Invoke(b, "Update");
			}
			// Coroutines of a deactivated object only pause here and resume when it is shown
			// again, while Unity stops them for good.
			foreach (MonoBehaviour m in Shown<MonoBehaviour>()) {
				m.StepCoroutines();
			}
			Input.Clear();
			Thread.Sleep(1000 / Application.targetFrameRate);
		}
		static void Invoke(Behaviour b, string method) {
			Run(() => b.GetType().GetMethod(method, anyMethod)?.Invoke(b, null));
		}
		internal static bool Step(IEnumerator routine) {
			bool more = false;
			Run(() => more = routine.MoveNext());
			return more;
		}
		// An exception is printed as Unity's console does, and the frame goes on.
		internal static void Run(Action action) {
			try {
				action();
			} catch (Exception e) {
				Console.WriteLine(e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}
}
