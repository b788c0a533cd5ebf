// Stand-in for the Unity 4 engine (UnityEngine): the built-in components and assets that the
// game's scripts use. No renderer and no physics simulation: forces are recorded, joints break
// when the host says so, raycasts test colliders' boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody : Component {
		public float mass = 1;
		public float drag;
		/// <summary>Every force added, in order.</summary>
		public List<Vector3> sily = new List<Vector3>();
		/// <summary>
		/// Unity feeds the force into its physics simulation and moves the body; here it is only
		/// added to sily and nothing moves.
		/// </summary>
		public void AddForce(Vector3 force) { sily.Add(force); }
		internal override void Sklonowany() { sily = new List<Vector3>(); }
	}

	public class Joint : Component {
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 axis = Vector3.right;
		public float breakForce = Mathf.Infinity;
		public float breakTorque = Mathf.Infinity;
	}
	public class HingeJoint : Joint { }
	public class SpringJoint : Joint {
		public float maxDistance;
	}

	/// <summary>A box of size × scale around the object's position, for raycasts.</summary>
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Vector3 min { get { return transform.position + center - Vector3.Scale(size, transform.localScale) / 2; } }
		public Vector3 max { get { return transform.position + center + Vector3.Scale(size, transform.localScale) / 2; } }
	}
	public class BoxCollider : Collider { }
	public class CharacterController : Collider {
		/// <summary>
		/// Moves by exactly motion, with no collision test, no slope or step handling and no return
		/// value, unlike Unity, where Move stops at colliders and returns CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public struct Collision {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.rigidbody : null; } }
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		static readonly string[] warstwy = { "Default", "TransparentFX", "Ignore Raycast", "", "Water" };
		public static int NameToLayer(string name) { return Array.IndexOf(warstwy, name); }
		public static int GetMask(params string[] names) { return names.Sum(n => NameToLayer(n) < 0 ? 0 : 1 << NameToLayer(n)); }
	}

	public static class Physics {
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance, DefaultRaycastLayers); }
		/// <summary>The nearest enabled collider of an active object on the mask that the ray meets
		/// within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) {
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			// Each collider is tested as a box aligned with the world axes, so the object's
			// rotation is ignored. A ray whose origin is inside a box hits it at distance 0,
			// whereas Unity does not detect a collider the ray starts inside.
			foreach (Collider c in Engine.Obiekty.Where(g => g && g.activeSelf && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.komponenty.OfType<Collider>()))
				if (c && c.enabled && Przeciecie(origin, d, c.min, c.max, out float t) && t <= distance && t < hit.distance)
					hit = new RaycastHit { collider = c, distance = t, point = origin + d * t };
			return hit.collider;
		}
		static bool Przeciecie(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t) {
			float od = 0, doo = float.MaxValue;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, mn = { min.x, min.y, min.z }, mx = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(dd[i]) < 1e-8f) { if (oo[i] < mn[i] || oo[i] > mx[i]) { t = 0; return false; } continue; }
				float t1 = (mn[i] - oo[i]) / dd[i], t2 = (mx[i] - oo[i]) / dd[i];
				od = Math.Max(od, Math.Min(t1, t2));
				doo = Math.Min(doo, Math.Max(t1, t2));
			}
			t = od;
			return od <= doo;
		}
	}

	public class Texture : Object {
		public int width = 1, height = 1;
	}
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>A blank 1×1 picture in PNG.</summary>
		public static readonly byte[] PustyPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
	}
	public class Font : Object { }
	public class AudioClip : Object {
		public float length = 1;
		/// <summary>
		/// Always true here; in Unity it can be false while the clip is still loading.
		/// </summary>
		public bool isReadyToPlay { get { return true; } }
	}
	public class AnimationClip : Object {
		public float length = 1;
	}

	public class Material : Object {
		readonly Dictionary<string, Texture> tekstury = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> przesuniecia = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> skale = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Texture GetTexture(string propertyName) { return tekstury.TryGetValue(propertyName, out Texture t) ? t : null; }
		public void SetTexture(string propertyName, Texture texture) { tekstury[propertyName] = texture; }
		public Vector2 GetTextureOffset(string propertyName) { return przesuniecia.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { przesuniecia[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { skale[propertyName] = scale; }
		internal Material KopiaMaterialu() {
			Material m = new Material { name = name, color = color };
			foreach (var p in tekstury) m.tekstury[p.Key] = p.Value;
			return m;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		internal override void Sklonowany() { material = material.KopiaMaterialu(); }
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer {
		public Vector3[] punkty = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref punkty, count); }
		public void SetPosition(int index, Vector3 position) { punkty[index] = position; }
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	/// <summary>Playing lasts the clip's length of game time, or until Stop when it loops;
	/// another clip stops it.</summary>
	public class AudioSource : Behaviour {
		AudioClip klip;
		public AudioClip clip { get { return klip; } set { if (value != klip) Stop(); klip = value; } }
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		float poczatek = float.NaN;
		public bool isPlaying { get { return !float.IsNaN(poczatek) && Time.time >= poczatek && (loop || Time.time < poczatek + (klip ? klip.length : 0)); } }
		public void Play() { poczatek = Time.time; }
		public void PlayDelayed(float delay) { poczatek = Time.time + delay; }
		public void Stop() { poczatek = float.NaN; }
	}

	public class AnimationState {
		public string name;
		public float time;
		public float speed = 1;
	}
	public class Animation : Behaviour {
		public AnimationClip clip = new AnimationClip();
		Dictionary<string, AnimationState> stany = new Dictionary<string, AnimationState>();
		/// <summary>The state last played, or null when stopped.</summary>
		public string gra;
		public AnimationState this[string name] {
			get {
				if (!stany.TryGetValue(name, out AnimationState s)) stany[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying { get { return gra != null; } }
		/// <summary>
		/// Nothing advances AnimationState.time or ends a clip, so isPlaying stays true until Stop.
		/// In Unity a clip that does not loop ends, and Play returns false when there is nothing to
		/// play; here Play(string) makes a state for any name and returns true.
		/// </summary>
		public bool Play() { gra = clip.name; return true; }
		public bool Play(string animation) { gra = this[animation].name; return true; }
		/// <summary>
		/// Switches at once with no blending, where Unity fades between the states over time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { gra = null; }
		internal override void Sklonowany() { stany = new Dictionary<string, AnimationState>(); }
	}

	public class GUIText : Behaviour {
		public string text = string.Empty;
		public Font font;
		public Material material = new Material();
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		/// <summary>The enabled camera of the object tagged MainCamera.</summary>
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g ? g.camera : null; } }
		float Ogniskowa { get { return 1 / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		public Ray ScreenPointToRay(Vector3 p) {
			// The ray starts at the camera's own position, whereas Unity starts it on the near
			// clip plane.
			float x = (p.x / Screen.width * 2 - 1) * Screen.width / (float)Screen.height, y = p.y / Screen.height * 2 - 1;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, Ogniskowa));
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Quaternion r = transform.rotation;
			Vector3 l = new Quaternion(-r.x, -r.y, -r.z, r.w) * (p - transform.position);
			float x = l.x / l.z * Ogniskowa, y = l.y / l.z * Ogniskowa;
			return new Vector3((x * Screen.height / Screen.width + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, l.z);
		}
	}

	public static class RenderSettings {
		public static float fogEndDistance = 300;
	}
}
