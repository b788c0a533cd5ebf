/*
 * Drives the fishing scenes frame by frame: level setup and fog, putting a lure on the clip,
 * tilting the rod, casting, reeling and the brake, bites and refusals, striking and line breaks,
 * landing and scoring a fish, the level clock and surrender, scenery effects, and the Baltic boat
 * rounds. Most tests begin with Zalozona, which loads level 2 and clips on a lure, and many
 * continue through Branie, which forces a bite. The assertions read objects found by name, static
 * game fields and the session log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LowiskoTesty {
	/// <summary>Level 2 with a lure of the default box (the 12 g Twister, the third) on the clip,
	/// as a player sets it up.</summary>
	public static Przyneta Zalozona(Sesja s, string przycisk = "Twister 12g", int nr = 2) {
		s.Gracz();
		s.W("load 2", "wait 1", "tap Twister", "wait 1.2", "click " + przycisk, "click SIZE", "frame");
		// The lure is read from the camera's Sprzet list at index nr, so nr must match the
		// position of the clicked button in the box: 2 for the 12 g lure, 0 for the 7 g one.
		return Sesja.Skrypt<Sprzet>("Main Camera").myPrzynety[nr].GetComponent<Przyneta>();
	}

	/// <summary>The fish bites the lure: a sure catch rate, then the host's collisions until the
	/// size drawn is one the fish takes the lure at.</summary>
	public static Ryba Branie(Sesja s, Przyneta p, string ryba = "Bolen") {
		Ryba r = Sesja.Skrypt<Ryba>(ryba);
		p.skutecznosc[r.idRyby] = 9;
		// At most 20 collisions are sent, and the loop stops as soon as the fish has a hinge
		// joint. The caller therefore gets either a hooked fish or, after 20 refusals, a fish with
		// no joint.
		for (int i = 0; i < 20 && !r.hingeJoint; i++) Engine.WyslijDo(r.gameObject, "OnCollisionEnter", new Collision { gameObject = p.gameObject });
		return r;
	}

	[Fact]
	public void Ustawienie_poziomu_i_mgla() {
		using Sesja s = new Sesja();
		s.W("load 4", "frame");
		Assert.Equal(4, Menu.aktualnyLewel);
		Assert.Equal("POLAND Boszkowo", Localization.lowisko);
		Assert.Equal(15.5f, RenderSettings.fogEndDistance);
		Assert.Equal(45, Localization.zasieg);
		// The fog end moves with time: after 4.5 s it is about 15.51, so the next check compares
		// to 3 decimal places instead of exactly.
		s.W("wait 4.5");
		Assert.Equal(15.51f, RenderSettings.fogEndDistance, 3);
	}

	[Fact]
	public void Ekran_sprzetu_wybor_przynety_i_zalozenie() {
		using Sesja s = new Sesja();
		Przyneta p = Zalozona(s);
		// The lure hangs from the clip's rigidbody at the clip's own position. The 12 g lure gets
		// a mass of 0.12 and a joint that breaks at 5.5.
		Assert.Same(GameObject.Find("Agrafka").rigidbody, p.hingeJoint.connectedBody);
		Assert.Equal(GameObject.Find("Agrafka").transform.position, p.transform.position);
		Assert.Equal(5.5f, p.hingeJoint.breakForce);
		Assert.Equal(0.12f, p.rigidbody.mass);
		Assert.Equal("Twister", Localization.przyneta);
		Assert.True(Uchwyt.flagaGUI);
		// With the static gear list cleared, loading level 2 sends the player to the shop scene
		// instead.
		Sprzet.mySprzet = null;
		s.W("load 2", "frame");
		Assert.Equal("sklep", Application.loadedLevelName);
	}
}

public class WedkaTesty {
	[Fact]
	public void Wedka_przechyl_rzut_zwijanie_hamulec_i_pasek_zylki() {
		using Sesja s = new Sesja();
		// The first lure of the box: the others lie still, so its tension is the one the brake reads.
		Przyneta p = LowiskoTesty.Zalozona(s, "Twister 7g", 0);
		// The spring's maxDistance is the length of line let out, so it is what the cast and the
		// reel change.
		SpringJoint linka = GameObject.Find("Agrafka").GetComponent<SpringJoint>();
		Quaternion przed = GameObject.Find("Wedzisko").transform.rotation;
		s.W("tilt 0.5 0.5", "wait 0.5", "tilt 0 0");
		Assert.NotEqual(przed.eulerAngles, GameObject.Find("Wedzisko").transform.rotation.eulerAngles);
		// A hold and release on the rotate pad is the cast: the line goes out to the level's full
		// 45 m and the rod plays its swing clip.
		s.W("hold rotateTouchPad 0 0", "release rotateTouchPad");
		Assert.Equal(45, linka.maxDistance);
		Assert.False(Uchwyt.rzut);
		Assert.Equal("mach", GameObject.Find("Wedzisko").audio.clip.name);
		// Reeling at speed 50 for 2 s shortens the line by about 1 m, from 45 to about 44. The
		// status line shows it as 44/45m next to the 5.0 lb line.
		s.W("hold moveTouchPad 0 0.5", "wait 2");
		Assert.Equal(50, Kolowrotek.speed);
		Assert.InRange(linka.maxDistance, 43.9f, 44.1f);
		Assert.True(s.Widac("POLAND rz.Odra Twister Lb5.0 44/45m"));
		// The fish pulls the lure 0.3 away: doubled tension is over the brake, so the line slips out.
		p.transform.position += new Vector3(0, 0, 0.3f);
		s.W("wait 1");
		// The reel turns backwards at -50 while the line slips, and the length grows back to
		// between 44.3 and 44.6.
		Assert.Equal(-50, Kolowrotek.speed);
		Assert.InRange(linka.maxDistance, 44.3f, 44.6f);
		Assert.Equal(1, s.Ekran.First(w => w.rodzaj == "HorizontalScrollbar").alfa);
		s.W("slide 1 0.9", "wait 1");
		// After the slider move, the tension no longer beats the brake, so reeling goes back to
		// 50. Releasing the pad stops the reel.
		Assert.Equal(50, Kolowrotek.speed);
		s.W("release moveTouchPad", "frame");
		Assert.Equal(0, Kolowrotek.speed);
	}

	[Fact]
	public void Branie_wedlug_skutecznosci_i_rozmiaru_albo_plusk_odmowy() {
		using Sesja s = new Sesja();
		Przyneta p = LowiskoTesty.Zalozona(s);
		Ryba okon = Sesja.Skrypt<Ryba>("Okon");
		// With a catch rate of 0, the perch's hit gives only a splash and a 40 ms buzz, and no
		// joint.
		p.skutecznosc[okon.idRyby] = 0;
		s.W("hit Okon Twister#3");
		Assert.True(GameObject.Find("WaterS(Clone)"));
		Assert.True(s.Zalogowano("vibrate 40 ms"));
		Assert.False(okon.hingeJoint);
		Ryba boleń = LowiskoTesty.Branie(s, p);
		Assert.Same(p.rigidbody, boleń.hingeJoint.connectedBody);
		Assert.False(Ryba.branie);
		// A hooked fish turns off new bites. Its mass is 4·(size/80)² and its scale is size/100: a
		// 60 cm fish weighs 4·0.75² = 2.25 and is scaled 0.6.
		Assert.InRange(boleń.myRozm, 20, 80);
		Assert.Equal(4 * (boleń.myRozm / 80) * (boleń.myRozm / 80), boleń.rigidbody.mass, 4);
		Assert.Equal(0.1f * boleń.myRozm / 10, boleń.transform.localScale.x, 4);
		Assert.True(s.Zalogowano("vibrate 20 ms"));
	}

	[Fact]
	public void Hol_zaciecie_i_zerwanie_zylki() {
		using Sesja s = new Sesja();
		Przyneta p = LowiskoTesty.Zalozona(s);
		Ryba boleń = LowiskoTesty.Branie(s, p);
		s.W("snap Bolen", "frame");
		// The strike sets the fish's joint to break at 5 and buzzes for 30 ms. Within a second the
		// fish starts pushing forces on its body.
		Assert.Equal(5, boleń.hingeJoint.breakForce);
		Assert.True(s.Zalogowano("vibrate 30 ms"));
		s.W("wait 1");
		Assert.NotEmpty(boleń.rigidbody.sily);
		// Snapping the lure's joint breaks the line: a 50 ms buzz, bites open again, and after 2 s
		// more the lure no longer exists.
		s.W("snap Twister#3", "wait 1.2");
		Assert.True(s.Zalogowano("vibrate 50 ms"));
		Assert.True(Ryba.branie);
		s.W("wait 2");
		Assert.False(p);
	}
}

public class WyladunekTesty {
	[Fact]
	public void Wyladunek_podpis_miarka_rekord_FA_punkty_premia_wynik_i_siatka() {
		using Sesja s = new Sesja();
		Przyneta p = LowiskoTesty.Zalozona(s);
		Ryba boleń = LowiskoTesty.Branie(s, p);
		// Size and mass are fixed before landing so that the caption, the record line, the FA of
		// 0.325 and the score of 13.25 are exact.
		boleń.myRozm = 60;
		boleń.rigidbody.mass = 2.25f;
		s.W("tap Bolen");
		Assert.True(s.Widac("Asp Size: 60cm Weight:2.25kg"));
		Assert.Equal(3, s.Ekran.Count(w => w.obraz == "linijka"));
		Assert.True(s.Widac("Your RECORD FISH!"));
		Assert.Equal("1.500,Bolen,60.0,Twister,0.12,POLAND rz.Odra", Localization.myRyby);
		Assert.Equal(0.325f, Localization.waluta, 4);
		Assert.Equal(13.25f, bolen.scores, 4);
		Assert.True(bolen.zaliczone);
		Assert.True(s.Zalogowano("server: addscore scores 2 Ala 13.25"));
		// Tapping the fish again before the net counts nothing twice.
		s.W("frame", "tap Bolen");
		Assert.Equal(0.325f, Localization.waluta, 4);
		Assert.Equal(13.25f, bolen.scores, 4);
		Assert.Single(s.Log, l => l.StartsWith("server: addscore"));
		// After the net, the fish waits in the keepnet with its joint gone. Bites stay off until 4
		// more seconds have passed.
		s.W("wait 1.2", "click siatka", "wait 3.1");
		Assert.True(Uchwyt.czekajSakwa);
		Assert.False(boleń.hingeJoint);
		Assert.False(Ryba.branie);
		s.W("wait 4");
		Assert.True(Ryba.branie);
	}
}

public class ZegarTesty {
	[Fact]
	public void Misja_zaliczona_nastepny_poziom_zapis_i_menu() {
		using Sesja s = new Sesja();
		s.Gracz();
		s.W("load 2", "wait 1");
		// The level clock starts just under 20 minutes, so its text begins with 19.
		Assert.StartsWith("19:", GameObject.Find("Stoper").guiText.text);
		bolen.zaliczone = true;
		bolen.scores = 12;
		// Moving the start 1200 s back ends the round. With the asp passed and 12 points, the
		// level moves on to 3 and the score is saved under the key of the old level.
		Menu.startTime = Time.time - 1200;
		s.W("frame", "frame");
		Assert.Equal(3, Menu.aktualnyLewel);
		s.W("click MISSION COMPLETED", "frame");
		Assert.Equal(12, PlayerPrefs.GetFloat("2"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, Menu.startTime);
		Assert.False(bolen.zaliczone);
	}

	[Fact]
	public void Misja_nieudana_wynik_wyslany_pokazany_do_nacisniecia_i_powrot_po_treningu() {
		using Sesja s = new Sesja();
		s.Gracz("Ola31");
		s.W("load 2", "wait 1");
		bolen.scores = 5;
		// At 1201 s without passing, the round fails: the score of 5 is sent and shown in the
		// ranking. Clicking the message stores it and clears the level's score.
		Menu.startTime = Time.time - 1201;
		s.W("frame", "wait 1");
		Assert.True(s.Zalogowano("server: addscore scores 2 Ola31 5"));
		Assert.True(s.Widac("\n5.00  Ola31"));
		s.W("click MISSION FAILED", "frame");
		Assert.Equal(5, PlayerPrefs.GetFloat("2"));
		Assert.Equal(0, bolen.scores);
		Assert.False(s.Widac("MISSION FAILED"));
		// Once the clock has run 2401 s, the level closes and goes back to the fishery list.
		Menu.startTime = Time.time - 2401;
		s.W("frame", "frame");
		Assert.Equal("lowiska", Application.loadedLevelName);
	}

	[Fact]
	public void Poddanie_klawiszem_dwa_razy() {
		using Sesja s = new Sesja();
		s.W("load 2", "wait 1");
		bolen.scores = 3;
		// The first escape only asks for confirmation and the level stays. The second one leaves
		// to the Menu, clears the score and turns off the info wait.
		s.W("key escape", "wait 0.6");
		Assert.True(s.Widac("You surrender ?\nClick again"));
		Assert.Equal("Odra", Application.loadedLevelName);
		s.W("key escape", "frame");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(TimeTime.czekajInfo);
		Assert.Equal(0, bolen.scores);
	}
}

public class EfektyTesty {
	[Fact]
	public void Lisek_wstaje_na_rzut_i_ucieka_po_zderzeniu() {
		using Sesja s = new Sesja();
		LowiskoTesty.Zalozona(s);
		Lisek lisek = Sesja.Skrypt<Lisek>("lisek");
		// The cast wakes the fox, which plays its jump at half speed. Being hit by the clip makes
		// it flee towards the forest, and about 5 s later its script is off.
		s.W("hold rotateTouchPad 0 0", "release rotateTouchPad", "frame");
		Assert.Equal("skacze", lisek.animation.gra);
		Assert.Equal(0.5f, lisek.animation["skacze"].speed);
		Vector3 przed = lisek.transform.position;
		s.W("hit lisek Agrafka", "wait 1");
		Assert.Equal("ucieka", lisek.audio.clip.name);
		Assert.True(Vector3.Distance(lisek.transform.position, GameObject.Find("LisekLas").transform.position) < Vector3.Distance(przed, GameObject.Find("LisekLas").transform.position));
		s.W("wait 4.1");
		Assert.False(lisek.enabled);
	}

	[Fact]
	public void Kolowrotek_sonda_woda_prad_plusk_krzak_drgania_przechyl_pomoc_i_linka() {
		using Sesja s = new Sesja();
		Przyneta p = LowiskoTesty.Zalozona(s);
		Transform wykres = GameObject.Find("wykres").transform;
		float kat = wykres.localEulerAngles.z;
		s.W("hold moveTouchPad 0 0.5", "frame");
		GameObject kolowrotek = GameObject.Find("Kolowrotek");
		Assert.True(kolowrotek.renderer.enabled);
		// While reeling, the reel model is shown and its sound pitch is the speed over 80: 50/80 =
		// 0.625.
		Assert.Equal(50 / 80f, kolowrotek.audio.pitch);
		Assert.True(kolowrotek.audio.isPlaying);
		Assert.Equal("korba", GameObject.Find("Multiplikator").animation.gra);
		s.W("release moveTouchPad", "wait 1");
		Assert.False(kolowrotek.renderer.enabled);
		// Adding 360 before the modulo keeps the turn positive across the 0/360 wrap. In 1 s the
		// sonar dial moves back by 2 to 2.5 degrees.
		Assert.InRange((kat - wykres.localEulerAngles.z + 360) % 360, 2, 2.5f);
		Assert.NotEqual(Vector2.zero, GameObject.Find("woda").renderer.material.GetTextureOffset("_BumpMap"));
		s.W("move Agrafka 0.5 0.5 6", "wait 1.1");
		Rigidbody agrafka = GameObject.Find("Agrafka").rigidbody;
		// Below the surface, at depth 6, the clip gets a drag of 10 and the current pushes it by
		// (-0.2, 0, -0.1).
		Assert.Equal(10, agrafka.drag);
		Assert.Equal(new Vector3(-0.2f, 0, -0.1f), agrafka.sily.Last());
		s.W("enter Agrafka woda");
		Assert.True(agrafka.particleSystem.enableEmission);
		Assert.True(agrafka.audio.isPlaying);
		s.W("hit krzak Twister#3", "frame", "frame");
		Assert.True(s.Zalogowano("vibrate 20 ms"));
		// A snag on the bush buzzes for 20 ms and pulls the rod down with a force of 1000.
		Assert.Equal(new Vector3(0, -1000, 0), GameObject.Find("Wedzisko").rigidbody.sily.First());
		Quaternion otoczenie = GameObject.Find("Otoczenie").transform.rotation;
		s.W("tilt 0.6 0.2", "wait 0.5");
		Assert.NotEqual(otoczenie.eulerAngles, GameObject.Find("Otoczenie").transform.rotation.eulerAngles);
		Assert.Equal(3.78f, GameObject.Find("Help").transform.position.y);
		s.W("slide 1 0.5", "frame");
		// The help sign starts at height 3.78, and the slider moves it to a fixed point.
		Assert.Equal(new Vector3(0.32f, 2.97f, 8), GameObject.Find("Help").transform.position);
		Vector3[] linka = GameObject.Find("Linia").GetComponent<LineRenderer>().punkty;
		// The line is drawn with 9 points: point 6 sits at the rod tip, and the last one hangs 0.1
		// to 1.5 from it.
		Assert.Equal(9, linka.Length);
		Assert.Equal(GameObject.Find("Szczytowka").transform.position, linka[6]);
		Assert.InRange(Vector3.Distance(linka[8], linka[6]), 0.1f, 1.5f);
	}
}

public class BaltykTesty {
	[Fact]
	public void Kuter_kolysanie_zoom_sondy_glebokosc_i_ryby_wedlug_kata_oraz_runda_z_syrenami() {
		using Sesja s = new Sesja();
		s.W("load 9", "frame");
		Baltyk baltyk = Sesja.Skrypt<Baltyk>("Baltyk");
		Transform kuter = GameObject.Find("Kuter").transform, sonda = GameObject.Find("Sonda").transform;
		// Six frames of the boat's z angle show rolling both ways: one side as 0–180 and the other
		// wrapped above 180.
		float[] katy = Enumerable.Range(0, 6).Select(_ => { s.W("frame"); return kuter.eulerAngles.z; }).ToArray();
		Assert.Contains(katy, k => k > 0 && k < 180);
		Assert.Contains(katy, k => k > 180);
		s.W("tap obudowa");
		// Each tap on the housing switches the sonar between a zoom of 2, shifted by 0.5, and its
		// normal size 1.
		Assert.Equal(2, sonda.localScale.x);
		Assert.Equal(0.5f, sonda.localPosition.x);
		s.W("tap obudowa");
		Assert.Equal(1, sonda.localScale.x);
		for (int runda = 0; runda < 2; runda++) {
			// Each round starts by setting the dial to 250 and tapping it. The sea bottom drops to
			// -20, three cod appear, the boat and sonar stop, and a three-minute clock starts.
			GameObject.Find("wykres").transform.localEulerAngles = new Vector3(0, 0, 250);
			s.W("tap wykres");
			Assert.Equal(-20, GameObject.Find("dno").transform.position.y);
			GameObject[] dorsze = Engine.Obiekty.Where(g => g.name == "Dorsz").ToArray();
			Assert.Equal(3, dorsze.Length);
			Assert.False(baltyk.plynie);
			Assert.Equal(0, Sonda.speed);
			Assert.True(GameObject.Find("Stoper").audio.isPlaying);
			Assert.True(s.Widac("02:59"));
			// The round's fish are lost before the next one.
			foreach (GameObject d in dorsze) Object.Destroy(d);
			// 181 s is not enough to finish the round. After 25 s more, the boat sails again at
			// speed 1 with 180 s of fishing time, and the second pass checks that a new round
			// starts the same way.
			s.W("wait 181");
			Assert.False(baltyk.plynie);
			Assert.True(GameObject.Find("Stoper").audio.isPlaying);
			s.W("wait 25");
			Assert.True(baltyk.plynie);
			Assert.Equal(1, Sonda.speed);
			Assert.Equal(180, baltyk.lowienieSekund);
		}
	}
}
