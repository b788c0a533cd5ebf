/*
 * Runs the game without a player at a fixed step, turning each typed command into queued fingers,
 * keys, GUI requests or direct messages, then driving frames with Klatka so the scripts see them
 * through Input and GUI. Fingers in palce live across frames and change phase through the commands
 * and the end of each frame. Keys last a single frame. A scene load asked for during a frame is
 * built at that frame's end. Przygotuj must run before the first scene is built; the constructor
 * runs it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;

/// <summary>
/// The engine's part: the frame loop that calls the scripts' messages and coroutines, loads the
/// scenes, and turns the player's typed commands into touches, keys, clicks and the physics'
/// events.
/// </summary>
public class Gra {
	/// <summary>
	/// Each frame advances game time by this step times Time.timeScale, so 30 frames make one
	/// second at normal speed. Czekaj, swipe and Doczekaj all count frames from it.
	/// </summary>
	public const float Krok = 1 / 30f;
	public static SerwerWynikow.Serwer Serwer;

	/// <summary>
	/// A simulated finger that outlives a frame. Klatka copies each one into Input.touches. pad
	/// holds the Joystick object name given to hold, so release lifts exactly those fingers.
	/// </summary>
	class Palec {
		public int id;
		public Vector2 poz;
		public TouchPhase faza;
		public string pad;
	}
	/// <summary>
	/// Keys queued by the key command. Klatka hands the set to Input and starts a new one, so each
	/// key shows as pressed for one frame.
	/// </summary>
	readonly List<Palec> palce = new List<Palec>();
	HashSet<string> klawisze = new HashSet<string>();
	/// <summary>
	/// Widgets that GUI drew in the latest OnGUI pass, kept for the screen command.
	/// </summary>
	List<Widget> ostatnie = new List<Widget>();
	/// <summary>
	/// Only grows, so a new finger gets a fresh id even after earlier fingers are removed.
	/// </summary>
	int nastepnyPalec;
	readonly Action<string> pisz;

	/// <summary>Starts the score and studio server and points the web at it, sets the paths and
	/// registers the prefabs; once a process.</summary>
	public static void Przygotuj() {
		// The static Serwer doubles as the once-per-process flag, so a second Gra starts no second
		// server and registers no prefabs twice.
		if (Serwer != null) return;
		string katalog = AppContext.BaseDirectory;
		Serwer = new SerwerWynikow.Serwer("YOUR_SECRET_KEY", Path.Combine(katalog, "studio"), Engine.Loguj);
		// Routes HttpClient traffic through the local server's port, so the scripts' web requests
		// reach it rather than the network.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Serwer.Port);
		// Drops a trailing '/' so paths built onto dataPath don't double the separator.
		Application.dataPath = katalog.TrimEnd('/');
		Sceny.Zarejestruj();
	}

	public Gra(Action<string> pisz) {
		this.pisz = pisz;
		// Engine event messages go to the same output as the replies to commands.
		Engine.Zdarzenie += pisz;
		Przygotuj();
	}

	/// <summary>Loads the first scene.</summary>
	public void Uruchom() {
		Sceny.Zbuduj(0);
		Klatka();
	}

	public void Klatka() {
		// Time moves by the fixed step, not the wall clock. With timeScale 0.5 each frame adds
		// 1/60 s, and with 0 time stands still while frames still run.
		Time.frameCount++;
		Time.deltaTime = Krok * Time.timeScale;
		Time.time += Time.deltaTime;
		// A fresh snapshot each frame, and tapCount is 1 for every touch.
		Input.touches = palce.Select(p => new Touch { fingerId = p.id, position = p.poz, phase = p.faza, tapCount = 1 }).ToArray();
		// The queued keys become this frame's pressed set and a new queue starts, so a key added
		// by a command is visible for exactly one frame.
		Input.wcisniete = klawisze;
		klawisze = new HashSet<string>();
		// Order within a frame: FixedUpdate once, Update, the first coroutine step, LateUpdate,
		// then a fresh GUI pass whose drawn widgets are kept for screen.
		Engine.Rozeslij("FixedUpdate");
		Engine.Rozeslij("Update");
		Engine.KrokKorutyn(false);
		Engine.Rozeslij("LateUpdate");
		GUI.NowaKlatka();
		Engine.Rozeslij("OnGUI");
		ostatnie = GUI.narysowane;
		// The second coroutine step, flagged true, runs after OnGUI. Engine.Niszcz follows every
		// message of the frame.
		Engine.KrokKorutyn(true);
		Engine.Niszcz();
		// A scene requested during the frame is built only here, at its end. The request is
		// cleared before building, so a load asked for while the new scene is built stays queued
		// for the next frame.
		if (Application.doWczytania != null) {
			object poziom = Application.doWczytania;
			Application.doWczytania = null;
			Sceny.Zbuduj(poziom);
		}
		// Fingers that showed Ended this frame are dropped and the rest turn Stationary, so Began
		// and Moved each last one frame unless a command sets them again.
		palce.RemoveAll(p => p.faza == TouchPhase.Ended);
		foreach (Palec p in palce) p.faza = TouchPhase.Stationary;
		// Clears the pressed set, so no key stays reported after the frame it was queued for.
		Input.wcisniete = new HashSet<string>();
	}

	public void Klatki(int n) { for (int i = 0; i < n; i++) Klatka(); }
	/// <summary>
	/// Seconds are rounded to whole frames: 0.5 s runs 15 frames, and less than half a step runs
	/// none.
	/// </summary>
	public void Czekaj(float sekundy) { Klatki((int)Math.Round(sekundy / Krok)); }

	/// <summary>Runs frames until the queued GUI input is taken, for at most two seconds.</summary>
	bool Doczekaj(Func<bool> wziete) {
		// 60 frames are two seconds at Krok. The check comes after each frame, so at least one
		// frame always runs.
		for (int i = 0; i < 60; i++) {
			Klatka();
			if (wziete()) return true;
		}
		return false;
	}

	/// <summary>The object of that name; NAME#N picks the N-th of several.</summary>
	static GameObject Obiekt(string nazwa) {
		// For "Pad#2", the text before the last '#' is matched against live, active objects in
		// Engine.Obiekty order and the second match is taken. A name starting with '#', or with a
		// non-number after it, goes whole to GameObject.Find. A count of 0, a negative count, or
		// one past the matches gives null and the exception below.
		int krzyzyk = nazwa.LastIndexOf('#');
		GameObject g = krzyzyk > 0 && int.TryParse(nazwa.Substring(krzyzyk + 1), out int n)
			? Engine.Obiekty.Where(o => o && o.activeSelf && o.name == nazwa.Substring(0, krzyzyk)).ElementAtOrDefault(n - 1)
			: GameObject.Find(nazwa);
		// ArgumentException is one of the types Wykonaj catches, so a bad name is printed as the
		// reply.
		if (!g) throw new ArgumentException("no object " + nazwa);
		return g;
	}

	/// <summary>
	/// The finger starts as Began and stays in palce until a command marks it Ended and a frame has
	/// shown that.
	/// </summary>
	void Dotyk(Vector2 poz, string pad = null) { palce.Add(new Palec { id = nastepnyPalec++, poz = poz, faza = TouchPhase.Began, pad = pad }); }

	/// <summary>
	/// Splits on spaces but keeps a double-quoted run as one word without its quotes: Foo "Main
	/// Camera" 2 gives Foo, Main Camera and 2. An unclosed quote takes the rest of the text.
	/// </summary>
	static List<string> Slowa(string tekst) {
		List<string> slowa = new List<string>();
		for (int i = 0; i < tekst.Length; i++) {
			if (tekst[i] == ' ') continue;
			int koniec = tekst[i] == '"' ? tekst.IndexOf('"', i + 1) : tekst.IndexOf(' ', i);
			if (koniec < 0) koniec = tekst.Length;
			slowa.Add(tekst[i] == '"' ? tekst.Substring(i + 1, koniec - i - 1) : tekst.Substring(i, koniec - i));
			// i lands on the closing quote or the separating space, and the loop's i++ steps past
			// it.
			i = koniec;
		}
		return slowa;
	}
	/// <summary>
	/// Invariant culture, so "0.5" parses the same whatever the machine's locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Carries out one typed command; says false for quit.</summary>
	public bool Wykonaj(string linia) {
		linia = linia.Trim();
		int spacja = linia.IndexOf(' ');
		// The command is the first word. reszta is the rest as typed, and a is that rest split by
		// Slowa for commands with several arguments.
		string polecenie = spacja < 0 ? linia : linia.Substring(0, spacja), reszta = spacja < 0 ? "" : linia.Substring(spacja + 1).Trim();
		List<string> a = Slowa(reszta);
		try {
			switch (polecenie) {
				case "": break;
				case "quit": return false;
				case "load":
					// A number loads by build index and any other text by scene name. The
					// following frame is where Klatka builds a scene queued in
					// Application.doWczytania.
					if (int.TryParse(reszta, out int nr)) Application.LoadLevel(nr); else Application.LoadLevel(reszta);
					Klatka();
					break;
				case "wait": Czekaj(F(reszta)); break;
				case "frame": Klatki(reszta.Length == 0 ? 1 : int.Parse(reszta)); break;
				case "click":
					GUI.klik = reszta.Trim('"');
					// Frames run until GUI clears klik, which the wait reads as a button having
					// taken it. On failure it is cleared here, so a button drawn later cannot take
					// a stale click.
					if (!Doczekaj(() => GUI.klik == null)) { GUI.klik = null; pisz("no button " + reszta); }
					break;
				case "type":
					GUI.wpis = reszta.Trim('"');
					if (!Doczekaj(() => GUI.wpis == null)) { GUI.wpis = null; pisz("no text field"); }
					break;
				case "slide":
					GUI.suwak = int.Parse(a[0]);
					GUI.wartoscSuwaka = F(a[1]);
					Klatka();
					// One frame is given for the slider to take the value. 0 is the no-request
					// state, so a nonzero suwak after that frame means no slider of that number
					// took it; slider 0 would always read as taken.
					if (GUI.suwak != 0) { GUI.suwak = 0; pisz("no slider " + a[0]); }
					break;
				case "tap": {
					// The object's world position is projected through Camera.main. The finger
					// shows Began for one frame and Ended on the next, after which Klatka removes
					// it.
					Vector3 p = Camera.main.WorldToScreenPoint(Obiekt(reszta.Trim('"')).transform.position);
					Dotyk(p);
					Klatka();
					palce.Last().faza = TouchPhase.Ended;
					Klatka();
					break;
				}
				case "swipe": {
					Vector2 od = new Vector2(F(a[0]), F(a[1])), dokad = new Vector2(F(a[2]), F(a[3]));
					// Arguments are x0 y0 x1 y1 in screen coordinates, then seconds. At 0.1 s, n
					// is 3: one frame each for Began at the start, Moved at one third, Moved at
					// two thirds, and Ended at the end point, n+1 frames in all.
					int n = Math.Max(1, (int)Math.Round(F(a[4]) / Krok));
					Dotyk(od);
					Palec palec = palce.Last();
					for (int i = 0; i < n; i++) {
						Klatka();
						palec.poz = od + (dokad - od) * ((i + 1f) / n);
						// Set after the frame, overriding the Stationary that Klatka just
						// assigned.
						palec.faza = i == n - 1 ? TouchPhase.Ended : TouchPhase.Moved;
					}
					Klatka();
					break;
				}
				case "hold": {
					Rect r = Obiekt(a[0]).GetComponent<Joystick>().obszar;
					// x and y run from -1 to 1 across the pad and are clamped to ±0.99, so the
					// touch stays inside obszar for Joystick to latch it. On a 960-wide screen the
					// move pad is 320 square at the origin, so "hold moveTouchPad 1 0" touches
					// (318.4, 160). The finger stays down until release.
					Dotyk(new Vector2(r.center.x + Mathf.Clamp(F(a[1]), -0.99f, 0.99f) * r.width / 2, r.center.y + Mathf.Clamp(F(a[2]), -0.99f, 0.99f) * r.height / 2), a[0]);
					Klatka();
					break;
				}
				case "release":
					// Lifts every finger held on that pad. The frame delivers Ended, and Klatka
					// then removes them.
					foreach (Palec p in palce.Where(p => p.pad == a[0])) p.faza = TouchPhase.Ended;
					Klatka();
					break;
				case "key": klawisze.Add(reszta.ToLowerInvariant()); Klatka(); break;
				// Only sets the accelerometer reading, with z fixed at -1. No frame runs, and the
				// value stays until the next tilt because Klatka never resets it.
				case "tilt": Input.acceleration = new Vector3(F(a[0]), F(a[1]), -1); break;
				case "hit": {
					GameObject x = Obiekt(a[0]), y = Obiekt(a[1]);
					// Each object gets OnCollisionEnter naming the other. Both messages are sent
					// at once, between frames, without running one.
					Engine.WyslijDo(x, "OnCollisionEnter", new Collision { gameObject = y });
					Engine.WyslijDo(y, "OnCollisionEnter", new Collision { gameObject = x });
					break;
				}
				case "enter":
				case "stay": {
					string wiadomosc = polecenie == "enter" ? "OnTriggerEnter" : "OnTriggerStay";
					GameObject x = Obiekt(a[0]), y = Obiekt(a[1]);
					// Each side receives the other object's collider, as OnTrigger messages carry
					// in Unity.
					Engine.WyslijDo(x, wiadomosc, y.collider);
					Engine.WyslijDo(y, wiadomosc, x.collider);
					break;
				}
				case "snap": {
					GameObject g = Obiekt(reszta.Trim('"'));
					Joint j = g.GetComponent<Joint>();
					if (!j) { pisz("no joint on " + g.name); break; }
					// The message goes out while the joint is still on the object, with the
					// joint's own breakForce, and only then is the joint removed.
					Engine.WyslijDo(g, "OnJointBreak", j.breakForce);
					Engine.Usun(j);
					break;
				}
				case "move": Obiekt(a[0]).transform.position = new Vector3(F(a[1]), F(a[2]), F(a[3])); break;
				case "screen": foreach (Widget w in ostatnie) pisz(w.ToString()); break;
				case "show": Pokaz(Obiekt(reszta.Trim('"'))); break;
				case "prefs": foreach (string p in PlayerPrefs.Wypisz()) pisz(p); break;
				default: pisz("unknown command " + polecenie); break;
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is ArgumentOutOfRangeException || e is NullReferenceException) {
			pisz(e.Message);
		}
		return true;
	}

	/// <summary>
	/// Prints a header line for the object, then one indented line per component. The type checks
	/// are independent, so one component can gain text from more than one of them.
	/// </summary>
	void Pokaz(GameObject g) {
		Transform t = g.transform;
		pisz(g.name + " tag " + g.tag + " layer " + g.layer + " position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale);
		foreach (Component c in g.GetComponents(typeof(Component))) {
			string opis = c.GetType().Name;
			if (c is Behaviour b && !b.enabled) opis += " (disabled)";
			if (c is Rigidbody r) opis += " mass " + r.mass.ToString("0.000") + " drag " + r.drag.ToString("0.00") + " forces " + r.sily.Count + (r.sily.Count > 0 ? " last " + r.sily.Last() : "");
			if (c is Joint j) opis += " to " + (j.connectedBody ? j.connectedBody.name : "-") + " breakForce " + j.breakForce.ToString("0.00");
			if (c is SpringJoint s) opis += " maxDistance " + s.maxDistance.ToString("0.00");
			if (c is AudioSource au) opis += " clip " + (au.clip ? au.clip.name : "-") + (au.isPlaying ? " playing" : "") + " pitch " + au.pitch.ToString("0.00") + " volume " + au.volume.ToString("0.00");
			if (c is Renderer re) opis += (re.enabled ? "" : " hidden") + (re.material.mainTexture ? " texture " + re.material.mainTexture.name : "");
			// The bump-map offset is printed only when it is not zero.
			if (c is Renderer fale && fale.material.GetTextureOffset("_BumpMap") is Vector2 bump && (bump.x != 0 || bump.y != 0)) opis += " bump offset " + bump;
			if (c is LineRenderer lr) opis += " points " + string.Join(" ", lr.punkty);
			if (c is Camera) opis += " fog end " + RenderSettings.fogEndDistance.ToString("0.00");
			if (c is Collider co) opis += (co.enabled ? "" : " off") + (co.isTrigger ? " trigger" : "");
			if (c is Animation an) opis += " playing " + (an.gra ?? "-");
			if (c is ParticleSystem ps) opis += ps.enableEmission ? " emitting" : " still";
			if (c is GUIText gt) opis += " \"" + gt.text + "\"";
			pisz("  " + opis);
		}
	}
}
