// Stand-in of the Unity engine (UnityEngine.dll and its UI): only the members that the game's scripts call,
// plus Escena, the part of Unity's player that holds the scene and runs its frames. No physics, rendering
// or hierarchy: what the scripts ask of the engine (sounds, animations, URL, level, quitting) is kept in
// plain fields for the host to read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Destroy marks the object as destroyed and removes it from the scene at once, so it compares
	/// equal to null right after the call; Unity delays the destruction until the end of the
	/// current frame.
	/// </summary>
	public class Object {
		internal bool destruido;
		string nombre;
		public virtual string name { get => nombre; set => nombre = value; }

		static bool Vivo(Object o) => !ReferenceEquals(o, null) && !o.destruido;
		// Como en Unity, un objeto destruido es igual a null y se lee como false.
		public static bool operator ==(Object a, Object b) => Vivo(a) ? ReferenceEquals(a, b) : !Vivo(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Vivo(o);

		public static void Destroy(Object obj) {
			obj.destruido = true;
			if (obj is GameObject go) {
				Escena.Objetos.Remove(go);
				foreach (var c in go.componentes) c.destruido = true;
			} else if (obj is Component c) c.gameObject.componentes.Remove(c);
		}

		// Copia un GameObject con sus componentes; Unity llama a la copia "<nombre>(Clone)".
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var copia = new GameObject(o.name + "(Clone)") { tag = o.tag, activo = o.activo };
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			foreach (var c in o.componentes.Where(c => !(c is Transform))) copia.Agrega(c.Copia());
			return copia;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> componentes = new List<Component>();
		internal bool activo = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Agrega(new Transform());
			Escena.Objetos.Add(this);
		}

		public bool activeSelf => activo;
		/// <summary>
		/// Only activation is handled here, and it calls OnEnable; deactivating calls no OnDisable,
		/// unlike Unity. A script added while its object is inactive also never gets Awake when the
		/// object is activated later, whereas Unity runs it then.
		/// </summary>
		public void SetActive(bool value) {
			bool activa = value && !activo;
			activo = value;
			if (activa) foreach (var b in componentes.OfType<MonoBehaviour>().ToList()) if (b.enabled) b.Llama("OnEnable");
		}

		public static GameObject Find(string name) => Escena.Objetos.FirstOrDefault(o => o.activo && o.name == name);
		/// <summary>
		/// Any tag string is accepted, and an unknown one just gives null; Unity throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Escena.Objetos.FirstOrDefault(o => o.activo && o.tag == tag);

		public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		Component AddComponent(Type tipo) {
			// Primero el componente que pide RequireComponent, si aún no está.
			foreach (RequireComponent r in tipo.GetCustomAttributes(typeof(RequireComponent), true))
				if (!componentes.Any(r.Tipo.IsInstanceOfType)) AddComponent(r.Tipo);
			return Agrega((Component)Activator.CreateInstance(tipo));
		}
		internal Component Agrega(Component c) {
			c.gameObject = this;
			componentes.Add(c);
			if (activo && c is MonoBehaviour b) {
				b.Llama("Awake");
				if (b.enabled) b.Llama("OnEnable");
			}
			return c;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool recibido = false;
			foreach (var b in componentes.OfType<MonoBehaviour>().ToList()) recibido |= b.Llama(methodName, value);
			// A message that no script receives throws here; Unity only logs an error to the
			// console.
			if (!recibido && options == SendMessageOptions.RequireReceiver) throw new MissingMethodException(name, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			gameObject.SendMessage(methodName, value, options);

		internal Component Copia() {
			var c = (Component)MemberwiseClone();
			if (c is MonoBehaviour b) {
				b.iniciado = false;
				b.invocaciones = new List<(string, float, float)>();
			}
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool iniciado;
		internal List<(string metodo, float cuando, float cada)> invocaciones = new List<(string, float, float)>();

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			invocaciones.Add((methodName, Time.timeSinceLevelLoad + time, repeatRate));

		// Llama al método de ese nombre, público o no, como los mensajes de Unity.
		internal bool Llama(string metodo, object valor = null) {
			var m = GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { valor });
			return true;
		}
	}

	// La parte del anfitrión: la escena cargada y sus frames.
	public static class Escena {
		public static readonly List<GameObject> Objetos = new List<GameObject>();

		static IEnumerable<MonoBehaviour> Activos() =>
			Objetos.SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList().Where(b => b && b.enabled && b.gameObject.activo);

		// Un frame de esa duración: Start antes del primer Update, Update y las llamadas de InvokeRepeating que tocan.
		public static void Frame(float segundos) {
			// A frame runs only Start, Update and the due InvokeRepeating calls. Unity's
			// FixedUpdate, LateUpdate, coroutines and physics callbacks are never called, so
			// collisions and triggers must be sent with SendMessage.
			Time.deltaTime = segundos * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var b in Activos()) if (!b.iniciado) {
				b.iniciado = true;
				b.Llama("Start");
			}
			foreach (var b in Activos()) b.Llama("Update");
			foreach (var b in Activos())
				for (int i = 0; i < b.invocaciones.Count; i++) {
					var (metodo, cuando, cada) = b.invocaciones[i];
					if (cuando > Time.timeSinceLevelLoad) continue;
					b.invocaciones[i] = (metodo, cuando + cada, cada);
					b.Llama(metodo);
				}
		}

		// Vuelve a empezar: escena vacía, ningún nivel pedido, ninguna tecla pulsada.
		public static void Reinicia() {
			Application.LoadLevel(-1);
			Application.UrlAbierta = null;
			Application.Salido = false;
			Input.Pulsadas.Clear();
			Time.timeScale = 1;
		}
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		// Nada tiene padre aquí: local y global son lo mismo.
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles => rotation.eulerAngles;
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float d = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (d <= maxDistanceDelta) return target;
			float f = maxDistanceDelta / d;
			return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		static Quaternion Giro(float grados, float ex, float ey, float ez) {
			double medio = grados * Math.PI / 360;
			float s = (float)Math.Sin(medio);
			return new Quaternion(ex * s, ey * s, ez * s, (float)Math.Cos(medio));
		}
		// Como en Unity: gira sobre Z, luego sobre X, luego sobre Y.
		public static Quaternion Euler(float x, float y, float z) => Giro(y, 0, 1, 0) * Giro(x, 1, 0, 0) * Giro(z, 0, 0, 1);

		// Los ángulos de Euler de 0 a 360, leídos de la matriz de giro (normalizada).
		public Vector3 eulerAngles {
			get {
				double qx = x, qy = y, qz = z, qw = w, s = 2 / (qx * qx + qy * qy + qz * qz + qw * qw);
				double senoX = Math.Clamp(-s * (qy * qz - qw * qx), -1, 1), ay, az = 0;
				if (Math.Abs(senoX) < 0.999999) {
					ay = Math.Atan2(s * (qx * qz + qw * qy), 1 - s * (qx * qx + qy * qy));
					az = Math.Atan2(s * (qx * qy + qw * qz), 1 - s * (qx * qx + qz * qz));
				} else // Bloqueo del cardán con X = ±90: todo el giro sobre la vertical se lee en Y.
					ay = Math.Atan2(-s * (qx * qz - qw * qy), 1 - s * (qy * qy + qz * qz));
				return new Vector3(Grados(Math.Asin(senoX)), Grados(ay), Grados(az));
			}
		}
		static float Grados(double radianes) => (float)((radianes * 180 / Math.PI % 360 + 360) % 360);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color Lerp(Color a, Color b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Time {
		public static float deltaTime, timeSinceLevelLoad, timeScale = 1;
	}

	public enum KeyCode { Escape }
	public static class Input {
		public static readonly HashSet<KeyCode> Pulsadas = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => Pulsadas.Contains(key);
	}

	// Guardadas en memoria.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> valores = new Dictionary<string, int>();
		public static void SetInt(string key, int value) => valores[key] = value;
		public static int GetInt(string key) => valores.TryGetValue(key, out int v) ? v : 0;
		/// <summary>
		/// Save does nothing here; Unity writes the preferences to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Application {
		public static string UrlAbierta;
		public static int NivelCargado = -1;
		public static bool Salido;
		public static void OpenURL(string url) => UrlAbierta = url;
		/// <summary>
		/// Quit only raises the flag for the host; Unity closes the player.
		/// </summary>
		public static void Quit() => Salido = true;
		// Vacía la escena y deja el índice del nivel para que el anfitrión monte ese nivel.
		public static void LoadLevel(int index) {
			foreach (var o in Escena.Objetos.ToList()) Object.Destroy(o);
			Time.timeSinceLevelLoad = 0;
			NivelCargado = index;
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random {
		static readonly System.Random azar = new System.Random();
		public static int Range(int min, int max) => azar.Next(min, max);
	}

	public class HideInInspector : Attribute { }
	public class RequireComponent : Attribute {
		public Type Tipo;
		public RequireComponent(Type requiredComponent) { Tipo = requiredComponent; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum PlayMode { StopAll }

	public class ScriptableObject : Object { }
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Mesh : Object {
		public Color[] colors;
	}
	public class MeshFilter : Component {
		public Mesh sharedMesh;
	}

	public class AudioSource : Behaviour {
		public readonly List<AudioClip> Sonados = new List<AudioClip>();
		/// <summary>
		/// PlayOneShot records the clip instead of playing it.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => Sonados.Add(clip);
	}
	public class Animation : Behaviour {
		public string Reproducida;
		public void Play(string animation) => Reproducida = animation;
		public void Play(string animation, PlayMode mode) => Play(animation);
	}
	public class Light : Behaviour { }
	public class Camera : Behaviour {
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Collider : Component {
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class Renderer : Component {
		public bool enabled = true;
	}
	public class MeshRenderer : Renderer { }

	public class Collision {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public class UnityEvent {
		UnityAction llamadas;
		public void AddListener(UnityAction call) => llamadas += call;
		public void Invoke() => llamadas?.Invoke();
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
		public Color color;
	}
	public class Text : Component {
		public string text;
	}
	public class Button : Component {
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

// menuini names these in using lines and calls nothing in them; the store is not stood in.
namespace UnityEngine.SceneManagement { public class SceneManager { } }
namespace UnityEngine.EventSystems { public class EventSystem { } }
namespace UnityEngine.Purchasing { public class Product { } }
