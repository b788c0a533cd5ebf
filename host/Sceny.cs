/*
 * Builds each scene in code. Zbuduj empties the engine's scene and calls the builder chosen by
 * build number. Every object made through Nowy waits inactive in budowane until the builder has
 * added all components and filled their fields; then all are activated together. The helpers
 * attach components, fill inspector fields through a callback, and load art and sound by name from
 * Resources. The static tables feed both the fishing levels and the prefabs that Zarejestruj puts
 * in Resources for Lowisko to instantiate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes, built as the engine would build them from the project: each with only the objects,
/// names, tags, layers and inspector fields that the scripts look up or need. Art is blank
/// placeholders; values are plain game data.
/// </summary>
public static class Sceny {
	/// <summary>Scenes by build number: 0 Menu, 1 lowiska, 2–10 the fishing levels, then sklep
	/// and ryby.</summary>
	public static readonly string[] Nazwy = { "Menu", "lowiska", "Odra", "Odra 2", "Boszkowo", "Sola", "Sola 2", "Ebro", "Ebro 2", "Baltyk", "Baltyk 2", "sklep", "ryby" };

	/// <summary>Per fishing level: the spot's name as records keep it, the fish to catch and the
	/// fish that swim there.</summary>
	static readonly string[][] Poziomy = {
		new[] { "POLAND rz.Odra", "Bolen", "Bolen", "Okon" },
		new[] { "POLAND rz.Odra", "Bolen", "Bolen", "Okon" },
		new[] { "POLAND Boszkowo", "Szczupak", "Szczupak", "Okon" },
		new[] { "POLAND Sola", "Sandacz", "Sandacz", "Okon" },
		new[] { "POLAND Sola", "Sandacz", "Sandacz", "Okon" },
		new[] { "SPAIN Ebro", "Sum", "Sum", "Sandacz" },
		new[] { "SPAIN Ebro", "Sum", "Sum", "Sandacz" },
		new[] { "Baltic Sea", "Dorsz" },
		new[] { "Baltic Sea", "Dorsz" },
	};

	/// <summary>Lures: price and catch rates for Bolen, Okon, Sandacz, Sum, Szczupak, Dorsz.</summary>
	static readonly (string nazwa, int cena, int[] skutecznosc)[] Przynety = {
		("Twister", 5, new[] { 6, 8, 5, 3, 5, 2 }),
		("Kopyto", 10, new[] { 5, 6, 8, 4, 6, 3 }),
		("Wobler", 15, new[] { 9, 5, 4, 3, 7, 2 }),
		("Storm Salmo Rover", 25, new[] { 8, 7, 6, 4, 8, 3 }),
		("Pilker", 40, new[] { 2, 1, 3, 5, 3, 9 }),
	};

	/// <summary>Fish: index of its catch rate, smallest legal and largest size in cm, weight of the
	/// largest in kg.</summary>
	static readonly (string nazwa, int id, float min, float max, float waga)[] Ryby = {
		("Bolen", 0, 40, 80, 4), ("Okon", 1, 18, 45, 1.2f), ("Sandacz", 2, 45, 90, 7),
		("Sum", 3, 70, 200, 60), ("Szczupak", 4, 50, 120, 12), ("Dorsz", 5, 35, 100, 10),
	};

	/// <summary>
	/// Only the count and names are used: each becomes a 64×8 texture under Marki/, and Sklep gets
	/// an empty array of the same length.
	/// </summary>
	static readonly string[] Marki = { "Jaxon", "Mikado", "Robinson" };

	/// <summary>
	/// Objects Nowy creates for the scene being built. Zbuduj clears it first and activates its
	/// contents last.
	/// </summary>
	static readonly List<GameObject> budowane = new List<GameObject>();

	/// <summary>Registers the prefabs and textures with the engine's Resources, once.</summary>
	public static void Zarejestruj() {
		// The Twister lure prefab marks an earlier registration, so a second call returns at once.
		if (Resources.Load("Przynety/Twister")) return;
		foreach (var p in Przynety) {
			GameObject g = Resources.Register("Przynety/" + p.nazwa, new GameObject(p.nazwa));
			g.tag = "przyneta";
			g.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			// The Przyneta component stays disabled on the prefab. skutecznosc is indexed by the
			// fish id from Ryby, so Kopyto's 8 at index 2 is its rate for Sandacz.
			Dodaj<Przyneta>(g, c => { c.cena = p.cena; c.skutecznosc = p.skutecznosc; c.enabled = false; });
			Dodaj<MeshRenderer>(g, c => c.material.mainTexture = Tex(p.nazwa));
			Dodaj<BoxCollider>(g);
		}
		foreach (var r in Ryby) {
			GameObject g = Resources.Register("Ryby/" + r.nazwa, new GameObject(r.nazwa));
			g.tag = "ryba";
			g.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			// idRyby is the fish's index into a lure's skutecznosc, and wagaMin receives the
			// table's waga value.
			Dodaj<Ryba>(g, c => { c.idRyby = r.id; c.nazwa = r.nazwa; c.minRozm = r.min; c.maxRozm = r.max; c.wagaMin = r.waga; });
			Dodaj<MeshRenderer>(g, c => c.material.mainTexture = Tex(r.nazwa));
			Dodaj<BoxCollider>(g);
			Dodaj<Animation>(g, c => c.clip = new AnimationClip { name = r.nazwa });
			Dodaj<AudioSource>(g);
		}
		// The splash prefab is a bare object with a ParticleSystem.
		GameObject plusk = Resources.Register("Ryby/WaterS", new GameObject("WaterS"));
		Dodaj<ParticleSystem>(plusk);
		foreach (string m in Marki) Resources.Register("Marki/" + m, new Texture2D(64, 8) { name = m });
		// One 64×64 texture per distinct spot name, five in all, since repeated rows such as the
		// two Odra levels share one.
		foreach (string l in Poziomy.Select(p => p[0]).Distinct()) Resources.Register("Lowiska/" + l, new Texture2D(64, 64) { name = l });
	}

	/// <summary>Empties the scene (but for what DontDestroyOnLoad keeps) and builds the one asked
	/// for by name (any case) or build number.</summary>
	public static void Zbuduj(object poziom) {
		// An int is taken as a build number; anything else is cast to string and matched ignoring
		// case, so "odra 2" finds 3. A name not in Nazwy gives -1 and the exception below, which
		// Wykonaj prints.
		int nr = poziom is int n ? n : Array.FindIndex(Nazwy, x => string.Equals(x, (string)poziom, StringComparison.OrdinalIgnoreCase));
		if (nr < 0 || nr >= Nazwy.Length) throw new ArgumentException("no scene " + poziom);
		Engine.NowaScena();
		// Emptied before the builder runs, so the final loop touches only this scene's objects.
		budowane.Clear();
		// 0, 1, 11 and 12 have their own builders. Every other valid number, 2 to 10, is a fishing
		// level.
		if (nr == 0) Menu();
		else if (nr == 1) Lowiska();
		else if (nr == 11) Sklep();
		else if (nr == 12) Rekordy();
		else Lowisko(nr);
		// Level number and name are set before activation, so scripts running at activation see
		// the new scene.
		Application.loadedLevel = nr;
		Application.loadedLevelName = Nazwy[nr];
		// Activation waits until every component and field is in place. Fish made by Instantiate
		// are not in budowane, so this loop leaves them as Instantiate made them.
		foreach (GameObject g in budowane) g.SetActive(true);
	}

	static GameObject Nowy(string nazwa, float x = 0, float y = 0, float z = 0) {
		// Created inactive, so its components stay idle until Zbuduj activates the whole scene.
		GameObject g = new GameObject(nazwa) { activeSelf = false };
		g.transform.position = new Vector3(x, y, z);
		budowane.Add(g);
		return g;
	}
	static T Dodaj<T>(GameObject g, Action<T> pola = null) where T : Component {
		T c = g.AddComponent<T>();
		// Fields are set right after AddComponent, while the object is still inactive.
		pola?.Invoke(c);
		return c;
	}
	static Texture Tex(string nazwa) { return (Texture)Resources.Load(nazwa, typeof(Texture)); }
	static AudioClip Dzwiek(string nazwa) { return (AudioClip)Resources.Load(nazwa, typeof(AudioClip)); }
	/// <summary>
	/// Each skin is a new GUISkin carrying only a name and the Arial font.
	/// </summary>
	static GUISkin Skora(string nazwa) { return new GUISkin { name = nazwa, font = (Font)Resources.Load("Arial", typeof(Font)) }; }
	static AudioSource Glos(GameObject g, string klip, bool petla = false) { return Dodaj<AudioSource>(g, c => { c.clip = Dzwiek(klip); c.loop = petla; }); }
	static Joystick Pad(string nazwa, Rect obszar) {
		GameObject g = Nowy(nazwa);
		// Joystick.PlayAnim plays the pad's Animation and does nothing without one.
		Dodaj<Animation>(g);
		return Dodaj<Joystick>(g, c => c.obszar = obszar);
	}
	/// <summary>
	/// Squares of side Screen.width / 3 in whole pixels, one at the bottom left and one flush with
	/// the bottom right. At width 960 they start at (0,0) and (640,0), each 320 square.
	/// </summary>
	static Joystick PadRuchu() { return Pad("moveTouchPad", new Rect(0, 0, Screen.width / 3, Screen.width / 3)); }
	static Joystick PadObrotu() { return Pad("rotateTouchPad", new Rect(Screen.width - Screen.width / 3, 0, Screen.width / 3, Screen.width / 3)); }
	static GameObject Kamera(float x, float y, float z) {
		GameObject g = Nowy("Main Camera", x, y, z);
		// Tagged MainCamera, the tag Camera.main looks for; Gra's tap projects through this
		// camera.
		g.tag = "MainCamera";
		Dodaj<Camera>(g);
		return g;
	}
	static GameObject Bryla(string nazwa, string tag, float x, float y, float z, float sx = 1, float sy = 1, float sz = 1) {
		GameObject g = Nowy(nazwa, x, y, z);
		g.tag = tag;
		g.transform.localScale = new Vector3(sx, sy, sz);
		Dodaj<BoxCollider>(g);
		// The texture is looked up under the object's own name.
		Dodaj<MeshRenderer>(g, c => c.material.mainTexture = Tex(nazwa));
		return g;
	}

	static void Menu() {
		GameObject foo = Nowy("Foo");
		// The looping music source is added before Foo, whose Awake stores this object's audio as
		// the music kept across scenes.
		Glos(foo, "muzyka", true);
		Dodaj<Foo>(foo);
		Dodaj<Menu>(Nowy("Menu"), c => {
			c.version = "1.0";
			c.RussianFlag = Tex("flagaRU"); c.EnglishFlag = Tex("flagaEN"); c.FrenchFlag = Tex("flagaFR"); c.PortugueseFlag = Tex("flagaPT");
			c.SpanishFlag = Tex("flagaES"); c.DutchFlag = Tex("flagaNL"); c.GermanFlag = Tex("flagaDE"); c.ItalianFlag = Tex("flagaIT");
			c.FlagTexture = Tex("flagaPL");
			c.glosnik = Tex("glosnik"); c.texKosz = Tex("kosz"); c.aTexture = Tex("tloMenu");
			c.aTextureM0 = Tex("sklep"); c.aTextureM1 = Tex("lowiska"); c.aTextureM2 = Tex("ryby");
			c.FATexture = Tex("FA"); c.pojedynekT = Tex("pojedynek"); c.gwiazdka = Tex("gwiazdka");
			c.facebook = Tex("facebook"); c.youtube = Tex("youtube"); c.home = Tex("home"); c.twetter = Tex("twitter");
			// Ten empty slots each for the basket and the lures.
			c.myKoszyk = new GameObject[10]; c.myPrzynety = new GameObject[10];
			c.skinMenu = Skora("skinMenu"); c.skinNapis = Skora("skinNapis"); c.skinBezRamek = Skora("skinBezRamek");
		});
	}

	static void Lowiska() {
		GameObject g = Nowy("Lowiska");
		Dodaj<GUIText>(g);
		Glos(g, "kasa");
		Dodaj<HSController>(g);
		Dodaj<Lowiska>(g, c => {
			c.tlo = Tex("tloLowiska"); c.sakiewka = Tex("sakiewka"); c.cofnijTex = Tex("cofnij"); c.tapjoy = Tex("tapjoy");
			c.strzalka = Tex("strzalka"); c.visa = Tex("visa");
			// nrLowiska, wpisowe, myLowiska, pucharLowiska and logoLowiska run in parallel, one
			// entry per spot. nrLowiska holds each spot's first build number (2 Odra, 4 Boszkowo,
			// 5 Sola, 7 Ebro, 9 Baltyk), and wpisowe its entry fee, from 0 up to 200.
			c.nrLowiska = new[] { 2, 4, 5, 7, 9 };
			c.wpisowe = new float[] { 0, 25, 50, 100, 200 };
			// Spot pictures are looked up by scene name, and cups as puchar plus the build number,
			// such as puchar7 for Ebro.
			c.myLowiska = c.nrLowiska.Select(n => Tex(Nazwy[n])).ToArray();
			c.pucharLowiska = c.nrLowiska.Select(n => Tex("puchar" + n)).ToArray();
			c.logoLowiska = new Texture[5];
			c.linkZastepczy = "http://studio.example/games/index.php/fishing-asp";
			c.linkLowiska = new[] { "", "", "", "", "" };
			c.myOpisy = new[] {
				"Złów wymiarowego bolenia w 20 min., a drugiego na następnym miejscu",
				"Złów wymiarowego szczupaka w 20 min. Wpisowe: 25 $FA",
				"Złów wymiarowego sandacza na każdym z dwóch miejsc. Wpisowe: 50 $FA",
				"Złów wymiarowego suma. Wpisowe: 100 $FA",
				"Wyprawa na dorsze. Tylko z wpisowym 200 $FA" };
			c.skin1 = Skora("skin1"); c.skin2 = Skora("skin2"); c.skin3 = Skora("skin3"); c.skin4 = Skora("skin4"); c.skin5 = Skora("skin5");
		});
		Dodaj<Gwiazdki>(g, c => c.gwiazdka = Tex("gwiazdka"));
	}

	static void Sklep() {
		// An empty object handed to the shop as its uchwyt.
		GameObject zestaw = Nowy("Zestaw");
		GameObject g = Nowy("Sklep");
		Glos(g, "kasa");
		Dodaj<Sklep>(g, c => {
			c.door = Tex("drzwi"); c.tlo = Tex("tloSklep"); c.texKosz = Tex("kosz"); c.sakiewka = Tex("sakiewka"); c.texZestaw = Tex("zestaw");
			c.cofnijTex = Tex("cofnij"); c.tapjoy = Tex("tapjoy"); c.gwiazda = Tex("gwiazda"); c.visa1 = Tex("visa1"); c.visa2 = Tex("visa2"); c.marki = Tex("marki");
			c.uchwyt = zestaw;
			// One slot per lure in Przynety, five in all.
			c.myPrzynety = new GameObject[Przynety.Length];
			c.myKoszyk = new GameObject[10];
			// Product pictures in the order of the store items: the 100 $FA pack, the four spots,
			// then the full version.
			c.myProdukty = new[] { "sto", "boszkowo", "sola", "ebro", "baltyk", "full" }.Select(Tex).ToArray();
			c.Marki = new Texture2D[Marki.Length];
			c.skin1 = Skora("skin1"); c.skin2 = Skora("skin2"); c.skin3 = Skora("skin3"); c.skin4 = Skora("skin4"); c.skin5 = Skora("skin5");
			c.skinBolen = Skora("skinBolen"); c.skinOkon = Skora("skinOkon"); c.skinSandacz = Skora("skinSandacz"); c.skinSum = Skora("skinSum"); c.skinSzczupak = Skora("skinSzczupak");
		});
	}

	static void Rekordy() {
		// The records scene: a camera, a pin and a board, both pads with the Ustawianie script
		// that takes them, then the screen, screenshot and page-flip objects.
		Kamera(0, 2, -16);
		GameObject agrafka = Nowy("Agrafka", 0, 2.5f, -8);
		Dodaj<Rigidbody>(agrafka);
		GameObject plansza = Nowy("Plansza", 0, 1, 0);
		Dodaj<MeshRenderer>(plansza);
		// Above the pads on screen, so a pad touch doesn't pick it, and in front of the hanging record, so a large fish doesn't cover it.
		Bryla("Dno", "dno", 0, 0.8f, -11, 4, 0.2f, 2);
		// Both pads are made before Ustawianie, whose fields take them.
		Joystick ruch = PadRuchu(), obrot = PadObrotu();
		GameObject u = Nowy("Ustawianie");
		Dodaj<GUIText>(u);
		Glos(u, "plusk");
		Dodaj<HSController>(u);
		Dodaj<Ustawianie>(u, c => {
			c.help = Tex("pomoc"); c.agrafka = agrafka.transform; c.plane2 = plansza.transform;
			c.moveTouchPad = ruch; c.rotateTouchPad = obrot; c.escT = Tex("esc");
			c.rotationSpeed = new Vector2(90, 0.04f);
			c.myPrzynety = new GameObject[10];
			c.skin1 = Skora("skin1"); c.skin2 = Skora("skin2"); c.skinOK = Skora("skinOK");
		});
		GameObject ekran = Nowy("Ekran", 0, 4, -10);
		Dodaj<MeshRenderer>(ekran);
		Glos(ekran, "migawka");
		Dodaj<WebCamera>(ekran);
		GameObject zrzut = Nowy("Zrzut");
		Dodaj<MeshRenderer>(zrzut);
		Dodaj<ZrzutEkranu>(zrzut);
		GameObject przerzuc = Nowy("Przerzuc");
		Glos(przerzuc, "szelest");
		// maxSwipeTime of 1 s equals 30 frames of Gra's swipe at Krok.
		Dodaj<PrzerzucEkran>(przerzuc, c => c.maxSwipeTime = 1);
	}

	static void Lowisko(int nr) {
		// Row nr - 2 of Poziomy: level 9 reads row 7, the Baltic one, whose catch fish Dorsz makes
		// baltyk true.
		string[] dane = Poziomy[nr - 2];
		bool baltyk = dane[1] == "Dorsz";

		GameObject kamera = Kamera(0.5f, 3.5f, 1);
		Glos(kamera, "wiatr", true);
		// bolen gets the spot's record name, the build number and the fish to catch.
		Dodaj<bolen>(kamera, c => { c.lowisko = dane[0]; c.lewel = nr; c.zlapRybe = dane[1]; });
		Sprzet sprzet = Dodaj<Sprzet>(kamera, c => {
			c.tlo = Tex("tloSprzet"); c.cofnijTex = Tex("cofnij"); c.strzalka = Tex("strzalka");
			c.myPrzynety = new GameObject[10];
			c.skin1 = Skora("skin1"); c.skin2 = Skora("skin2"); c.skin3 = Skora("skin3");
			c.skinBolen = Skora("skinBolen"); c.skinOkon = Skora("skinOkon"); c.skinSandacz = Skora("skinSandacz"); c.skinSum = Skora("skinSum"); c.skinSzczupak = Skora("skinSzczupak");
		});
		Dotknij dotknij = Dodaj<Dotknij>(kamera, c => {
			c.siatkaTex = Tex("siatka"); c.wypuscTex = Tex("wypusc"); c.linTex = Tex("linijka"); c.linTexR = Tex("linijkaR");
			c.skin1 = Skora("skin1"); c.skin2 = Skora("skin2");
		});
		Dodaj<Wibracje>(kamera);
		Dodaj<Grawitacja>(Nowy("Otoczenie"));

		GameObject stoper = Nowy("Stoper");
		Dodaj<GUIText>(stoper);
		Glos(stoper, "syrena");
		Dodaj<HSController>(stoper);
		TimeTime czas = Dodaj<TimeTime>(stoper, c => {
			// 1200 s is a 20-minute countdown, shown red for its last 60 s.
			c.odliczanieSekund = 1200; c.odliczanieCzerwone = 60; c.puchar = Tex("puchar" + nr);
			c.skin1 = Skora("skin1"); c.skin2 = Skora("skin2"); c.skin3 = Skora("skin3");
		});

		GameObject szczytowka = Nowy("Szczytowka", 0.5f, 3, 5);
		Dodaj<Rigidbody>(szczytowka);
		GameObject agrafka = Nowy("Agrafka", 0.5f, 2.2f, 5.3f);
		agrafka.tag = "agrafka";
		agrafka.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		Dodaj<BoxCollider>(agrafka);
		Dodaj<MeshRenderer>(agrafka);
		Dodaj<Rigidbody>(agrafka, c => c.mass = 0.01f);
		// The hook hangs from the rod tip Szczytowka by this SpringJoint, the joint Gra's snap
		// command breaks.
		Dodaj<SpringJoint>(agrafka, c => { c.connectedBody = szczytowka.rigidbody; c.maxDistance = 1; });
		Dodaj<ParticleSystem>(agrafka);
		Glos(agrafka, "plusk");
		Dodaj<Particle>(agrafka, c => c.szczytowka = szczytowka);
		Dodaj<Prad>(agrafka, c => { c.lewo = -0.2f; c.back = -0.1f; });

		Joystick ruch = PadRuchu(), obrot = PadObrotu();
		GameObject wedzisko = Nowy("Wedzisko", 0.5f, 2.5f, 3);
		Dodaj<Rigidbody>(wedzisko);
		Glos(wedzisko, "mach");
		Dodaj<Drganie>(wedzisko, c => c.nasekunde = 0.05f);
		// The rod handle takes the hook and both pads built above.
		Uchwyt uchwyt = Dodaj<Uchwyt>(wedzisko, c => {
			c.agrafka = agrafka; c.moveTouchPad = ruch; c.rotateTouchPad = obrot;
			c.skin1 = Skora("skin1"); c.skin2 = Skora("skin2"); c.skin3 = Skora("skin3");
			c.wSiatce = Tex("wSiatce"); c.checkboxO = Tex("checkboxO"); c.checkbox = Tex("checkbox"); c.escT = Tex("esc");
		});
		Dodaj<MeshRenderer>(Nowy("Wedzisko2", 0.5f, 2.5f, 3));
		Dodaj<Animation>(Nowy("Multiplikator"), c => c.clip = new AnimationClip { name = "korba" });
		GameObject kolowrotek = Nowy("Kolowrotek", 0.6f, 2.3f, 2.5f);
		Dodaj<MeshRenderer>(kolowrotek);
		Glos(kolowrotek, "korba");
		Dodaj<Kolowrotek>(kolowrotek);

		for (int i = 2; i < dane.Length; i++) {
			// Fish from index 2 on are placed in a row: on the Odra, Bolen at (0, 0.5, 18) and
			// Okon at (1, 0.5, 21). Baltic rows have no such entries.
			GameObject ryba = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Ryby/" + dane[i]), new Vector3(i - 2, 0.5f, 12 + 3 * i), Quaternion.identity);
			// Renamed to the plain fish name, so lookups by that name work whatever name
			// Instantiate gave.
			ryba.name = dane[i];
		}

		GameObject lisek = Nowy("lisek", -2, 1.5f, 6);
		Dodaj<CharacterController>(lisek);
		Dodaj<Animation>(lisek, c => c.clip = new AnimationClip { name = "skacze", length = 2 });
		Glos(lisek, "lisek");
		Dodaj<Lisek>(lisek, c => {
			// The fox's three targets are bare objects created here, so they are activated with
			// the scene.
			c.targetPrzybiegl = Nowy("LisekBrzeg", -1.5f, 1.5f, 5).transform;
			c.targetUcieka = Nowy("LisekLas", -8, 1.5f, 15).transform;
			c.targetWacha = Nowy("LisekNora", -4, 1.5f, 10).transform;
			c.FleeSound = Dzwiek("ucieka"); c.BarkSound = Dzwiek("szczeka"); c.wachaA = Dzwiek("wacha"); c.patrzyA = Dzwiek("patrzy"); c.SurpriseSound = Dzwiek("dziwi");
		});

		GameObject woda = Bryla("woda", "woda", 0, 0.5f, 30, 60, 1, 40);
		woda.layer = LayerMask.NameToLayer("Water");
		// The water's collider is a trigger, the kind Gra's enter and stay commands address with
		// OnTrigger messages.
		woda.collider.isTrigger = true;
		Woda fale = Dodaj<Woda>(woda);
		// The bottom lies 4 units below the water: centre -3.5 against 0.5.
		GameObject dno = Bryla("dno", "dno", 0, -3.5f, 30, 60, 1, 40);
		GameObject krzak = Bryla("krzak", "krzak", 3, 1, 12);
		Glos(krzak, "krzak");
		Dodaj<Krzaki>(krzak);

		GameObject sonda = Nowy("Sonda", 0.2f, 3.9f, 4);
		GameObject wykres = Bryla("wykres", "sonda", 1.3f, 4.1f, 4, 0.4f, 0.4f, 0.05f);
		GameObject obudowa = Bryla("obudowa", "sondaE", 1.3f, 3.6f, 4, 0.4f, 0.3f, 0.05f);
		// Sonda gets the chart and casing boxes, tagged sonda and sondaE.
		Dodaj<Sonda>(sonda, c => { c.wykres = wykres; c.obudowa = obudowa; });

		GameObject pomoc = Nowy("Help", 0.62f, 3.78f, 8);
		Dodaj<MeshRenderer>(pomoc);
		// Help gets the hook, the rod handle and the Dotknij built on the camera above.
		Dodaj<Help>(pomoc, c => { c.texHelp = Tex("pomoc"); c.guiSkin = Skora("skinHelp"); c.agrafka = agrafka.transform; c.uchwyt = uchwyt; c.dotknij = dotknij; });

		GameObject linia = Nowy("Linia");
		Dodaj<LineRenderer>(linia);
		// Eight points in order along the line: six guides climbing from (0.5, 2.5, 3) by 0.08 up
		// and 0.33 forward each to (0.5, 2.9, 4.65), then the rod tip and the hook.
		Transform[] punkty = Enumerable.Range(0, 6).Select(i => Nowy("Przelotka" + i, 0.5f, 2.5f + 0.08f * i, 3 + 0.33f * i).transform).ToList().Concat(new[] { szczytowka.transform, agrafka.transform }).ToArray();
		Dodaj<Linia>(linia, c => c.transforms = punkty);

		// Only Baltic levels get the boat, the breeze and Baltyk. Baltyk receives the cod prefab,
		// the level's timer, the water and breeze, and 180 s of fishing.
		if (baltyk) {
			GameObject kuter = Nowy("Kuter", 0, 1, 3);
			GameObject bryza = Nowy("Bryza", 0, 1, 6);
			Dodaj<ParticleSystem>(bryza);
			BryzaS b = Dodaj<BryzaS>(bryza);
			GameObject g = Nowy("Baltyk");
			Glos(g, "kuter", true);
			Dodaj<Baltyk>(g, c => {
				c.sonda = sonda.transform; c.ekransondy = wykres.transform; c.dno = dno.transform;
				c.ryba = (GameObject)Resources.Load("Ryby/Dorsz"); c.kuter = kuter;
				c.sygnalizacjaC = Tex("sygnalizacjaC"); c.sygnalizacjaZ = Tex("sygnalizacjaZ");
				c.skin1 = Skora("skin1"); c.lowienieSekund = 180; c.czas = czas; c.animacja = fale; c.bryza = b;
			});
		}
	}
}
