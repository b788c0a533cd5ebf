// Stand-in for the Unity 4 engine (UnityEngine): objects, game objects, components, transforms,
// behaviours and coroutines. The host's frame loop drives them through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public class Object {
		string nazwa = string.Empty;
		internal bool zniszczony;
		public virtual string name { get { return nazwa; } set { nazwa = value; } }

		static bool Brak(Object o) { return ReferenceEquals(o, null) || o.zniszczony; }
		public static implicit operator bool(Object o) { return !Brak(o); }
		public static bool operator ==(Object a, Object b) { return Brak(a) || Brak(b) ? Brak(a) && Brak(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object x ? this == x : o == null && Brak(this); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }
		internal Object Kopia() { return (Object)MemberwiseClone(); }

		/// <summary>Clones a game object with its components and their public fields, or any other
		/// asset, naming the clone name + "(Clone)".</summary>
		public static Object Instantiate(Object original) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject g) return Engine.Klonuj(g, g.transform.position, g.transform.rotation);
			// A component passed here is copied on its own and keeps the original's game object,
			// so the name set below renames that shared object; Unity instead clones the
			// component's whole game object and returns the copy's component.
			Object kopia = original.Kopia();
			kopia.name = original.name + "(Clone)";
			return kopia;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			// Anything but a game object fails the cast here and throws InvalidCastException,
			// unlike Unity, which, given a component, clones its game object and returns the
			// copied component.
			return Engine.Klonuj((GameObject)original, position, rotation);
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.DoZniszczenia.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (g) g.trwaly = true;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> komponenty = new List<Component>();
		internal bool wScenie = true;
		internal bool trwaly;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.Obiekty.Add(this);
		}
		public GameObject gameObject { get { return this; } }
		/// <summary>An object becoming active wakes its components that have not had Awake.</summary>
		public void SetActive(bool value) {
			// Only Awake is sent here, and deactivating sends nothing; Unity also calls OnEnable
			// and OnDisable on the object's enabled behaviours.
			activeSelf = value;
			if (value && wScenie) foreach (Component c in komponenty.ToList()) if (!c.obudzony) Engine.Obudz(c);
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			komponenty.Add(c);
			// Strings of the inspector are never null in the engine.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, string.Empty);
			if (wScenie && activeSelf) Engine.Obudz(c);
			return c;
		}
		public Component AddComponent(string className) { return AddComponent(Engine.Typ(className)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return komponenty.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return GetComponent(Engine.Typ(type)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return komponenty.Where(c => c && type.IsInstanceOfType(c)).ToArray(); }
		/// <summary>
		/// With no children in this stub, only the object itself is searched; Unity also searches
		/// its children.
		/// </summary>
		public Component GetComponentInChildren(Type type) { return GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponent<T>(); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>The first active object of the scene with that name.</summary>
		public static GameObject Find(string name) {
			return Engine.Obiekty.FirstOrDefault(g => g && g.activeSelf && g.name == name);
		}
		public static GameObject FindWithTag(string tag) {
			return Engine.Obiekty.FirstOrDefault(g => g && g.activeSelf && g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool obudzony;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public HingeJoint hingeJoint { get { return gameObject.hingeJoint; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Camera camera { get { return gameObject.camera; } }

		/// <summary>Called on a clone made by Instantiate, after its fields were copied.</summary>
		internal virtual void Sklonowany() { }
	}

	/// <summary>Position, rotation and scale; objects have no parents here, so local and world
	/// values are the same.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 e) { Rotate(e.x, e.y, e.z); }
		public void Translate(Vector3 v) { position += rotation * v; }
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field in this stub: setting it calls neither OnEnable nor OnDisable, as Unity
		/// does.
		/// </summary>
		public bool enabled = true;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float sekundy;
		public WaitForSeconds(float seconds) { sekundy = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour wlasciciel;
		internal IEnumerator e;
		internal object czeka;
		internal float od;
		internal int klatka;
		internal bool skonczona;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine at once up to its first yield; the host resumes it in later
		/// frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { wlasciciel = this, e = routine };
			Engine.Korutyny.Add(c);
			Engine.Wznow(c);
			return c;
		}
	}

	/// <summary>The stand-in's side of the engine that the host drives: the scene's objects, the
	/// messages, coroutines, delayed destruction and the log of events.</summary>
	public static class Engine {
		public static readonly List<GameObject> Obiekty = new List<GameObject>();
		internal static readonly List<Coroutine> Korutyny = new List<Coroutine>();
		internal static readonly List<KeyValuePair<float, Object>> DoZniszczenia = new List<KeyValuePair<float, Object>>();
		internal static readonly List<MonoBehaviour> BezStartu = new List<MonoBehaviour>();

		/// <summary>Every logged event (LoadLevel, OpenURL, Quit, Debug.Log, vibration, screenshots,
		/// web requests) as it happens.</summary>
		public static event Action<string> Zdarzenie;
		public static void Loguj(string tekst) { Zdarzenie?.Invoke(tekst); }
		/// <summary>A script's exception is logged and the frame goes on, as in the engine.</summary>
		public static void Wyjatek(Exception ex) { Loguj("Exception: " + ex.GetType().Name + ": " + ex.Message + " " + ex.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }

		internal static Type Typ(string nazwa) {
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetTypes().FirstOrDefault(x => x.Name == nazwa && typeof(Component).IsAssignableFrom(x));
				if (t != null) return t;
			}
			throw new ArgumentException("no component type " + nazwa);
		}

		internal static void Obudz(Component c) {
			c.obudzony = true;
			if (c is MonoBehaviour mb) { BezStartu.Add(mb); Wyslij(mb, "Awake", null); }
		}

		internal static GameObject Klonuj(GameObject wzor, Vector3 pozycja, Quaternion obrot) {
			GameObject g = new GameObject(wzor.name + "(Clone)") { tag = wzor.tag, layer = wzor.layer, activeSelf = wzor.activeSelf };
			g.transform.position = pozycja;
			g.transform.rotation = obrot;
			g.transform.localScale = wzor.transform.localScale;
			List<Component> nowe = new List<Component>();
			foreach (Component c in wzor.komponenty.Skip(1).Where(k => k)) {
				Component k;
				if (c is MonoBehaviour) {
					k = (Component)Activator.CreateInstance(c.GetType());
					// Only public fields without NonSerialized are copied; Unity also copies
					// private fields marked SerializeField.
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
							if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(k, f.GetValue(c));
				} else {
					k = (Component)c.Kopia();
					k.Sklonowany();
				}
				k.gameObject = g;
				g.komponenty.Add(k);
				nowe.Add(k);
			}
			if (g.activeSelf) foreach (Component k in nowe) Obudz(k);
			return g;
		}

		static readonly Dictionary<string, MethodInfo> metody = new Dictionary<string, MethodInfo>();
		static MethodInfo Metoda(Type t, string nazwa) {
			string klucz = t.FullName + "." + nazwa;
			if (!metody.TryGetValue(klucz, out MethodInfo m)) {
				for (Type x = t; m == null && x != typeof(MonoBehaviour); x = x.BaseType)
					m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(y => y.Name == nazwa);
				metody[klucz] = m;
			}
			return m;
		}

		/// <summary>Calls a message on one behaviour, if it has it; one that returns IEnumerator runs
		/// as a coroutine.</summary>
		internal static void Wyslij(MonoBehaviour mb, string wiadomosc, object argument) {
			MethodInfo m = Metoda(mb.GetType(), wiadomosc);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { argument };
			// Each script's OnGUI starts with the default skin.
			if (wiadomosc == "OnGUI") GUI.skin = null;
			try {
				object wynik = m.Invoke(mb, args);
				if (wynik is IEnumerator e) mb.StartCoroutine(e);
			} catch (TargetInvocationException ex) { Wyjatek(ex.InnerException); }
		}

		/// <summary>Sends a message to every behaviour of an object (as physics events do, also
		/// to disabled ones).</summary>
		public static void WyslijDo(GameObject g, string wiadomosc, object argument) {
			foreach (MonoBehaviour mb in g.komponenty.OfType<MonoBehaviour>().ToList())
				if (mb && g) Wyslij(mb, wiadomosc, argument);
		}

		/// <summary>Live, active behaviours of the scene, in order of creation.</summary>
		static List<MonoBehaviour> Zachowania() {
			return Obiekty.Where(g => g && g.activeSelf && g.wScenie).SelectMany(g => g.komponenty.OfType<MonoBehaviour>()).Where(m => m).ToList();
		}

		/// <summary>Start for behaviours that have not had it yet, then the message to every
		/// enabled behaviour.</summary>
		public static void Rozeslij(string wiadomosc) {
			foreach (MonoBehaviour mb in BezStartu.ToList())
				if (!mb) BezStartu.Remove(mb);
				else if (mb.enabled && mb.gameObject.activeSelf) { BezStartu.Remove(mb); Wyslij(mb, "Start", null); }
			foreach (MonoBehaviour mb in Zachowania())
				if (mb && mb.enabled && mb.gameObject.activeSelf) Wyslij(mb, wiadomosc, null);
		}

		/// <summary>Resumes the coroutines whose wait is over: at the end of the frame those that
		/// wait for it, otherwise the others.</summary>
		public static void KrokKorutyn(bool koniecKlatki) {
			foreach (Coroutine c in Korutyny.ToList()) {
				if (c.skonczona || !c.wlasciciel || !c.wlasciciel.gameObject.activeSelf) { Korutyny.Remove(c); continue; }
				if ((c.czeka is WaitForEndOfFrame) != koniecKlatki || c.klatka == Time.frameCount && !(c.czeka is WaitForEndOfFrame)) continue;
				bool gotowa = c.czeka switch {
					WaitForSeconds w => Time.time >= c.od + w.sekundy,
					WWW w => w.isDone,
					_ => true
				};
				if (gotowa) Wznow(c);
			}
		}

		internal static void Wznow(Coroutine c) {
			bool dalej;
			try { dalej = c.e.MoveNext(); } catch (Exception ex) { Wyjatek(ex); dalej = false; }
			if (dalej) {
				c.czeka = c.e.Current;
				c.od = Time.time;
				c.klatka = Time.frameCount;
			} else {
				c.skonczona = true;
				Korutyny.Remove(c);
			}
		}

		/// <summary>Destroys what is due: components leave their object, objects leave the
		/// scene.</summary>
		public static void Niszcz() {
			foreach (KeyValuePair<float, Object> d in DoZniszczenia.Where(d => d.Key <= Time.time).ToList()) {
				DoZniszczenia.Remove(d);
				Usun(d.Value);
			}
		}

		public static void Usun(Object o) {
			// No OnDestroy message is sent to a behaviour destroyed here, nor to those removed by
			// a scene change, unlike Unity, which calls OnDestroy on each.
			o.zniszczony = true;
			if (o is Component c) c.gameObject.komponenty.Remove(c);
			if (o is GameObject g) { foreach (Component k in g.komponenty) k.zniszczony = true; Obiekty.Remove(g); }
		}

		/// <summary>Empties the scene but for objects kept by DontDestroyOnLoad.</summary>
		public static void NowaScena() {
			foreach (GameObject g in Obiekty.Where(g => !g.trwaly).ToList()) Usun(g);
			DoZniszczenia.RemoveAll(d => !d.Value);
		}
	}
}
