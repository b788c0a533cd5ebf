using System.Linq;
using UnityEngine;
using Xunit;

public class LowiskoTesty {
	/// <summary>Level 2 with the 12 g Twister on the clip, as a player sets it up. It is the last
	/// lure of the box, so its tension is the one the scripts read.</summary>
	public static Przyneta Zalozona(Sesja s) {
		s.Gracz();
		s.W("load 2", "wait 1", "tap Twister", "wait 1.2", "click Twister 12g", "click SIZE", "frame");
		return Sesja.Skrypt<Sprzet>("Main Camera").myPrzynety[2].GetComponent<Przyneta>();
	}

	/// <summary>The fish bites the lure: a sure catch rate, then the host's collisions until the
	/// size drawn is one the fish takes the lure at.</summary>
	public static Ryba Branie(Sesja s, Przyneta p, string ryba = "Bolen") {
		Ryba r = Sesja.Skrypt<Ryba>(ryba);
		p.skutecznosc[r.idRyby] = 9;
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
		s.W("wait 4.5");
		Assert.Equal(15.51f, RenderSettings.fogEndDistance, 3);
	}

	[Fact]
	public void Ekran_sprzetu_wybor_przynety_i_zalozenie() {
		using Sesja s = new Sesja();
		Przyneta p = Zalozona(s);
		Assert.Same(GameObject.Find("Agrafka").rigidbody, p.hingeJoint.connectedBody);
		Assert.Equal(GameObject.Find("Agrafka").transform.position, p.transform.position);
		Assert.Equal(5.5f, p.hingeJoint.breakForce);
		Assert.Equal(0.12f, p.rigidbody.mass);
		Assert.Equal("Twister", Localization.przyneta);
		Assert.True(Uchwyt.flagaGUI);
		Sprzet.mySprzet = null;
		s.W("load 2", "frame");
		Assert.Equal("sklep", Application.loadedLevelName);
	}
}

public class WedkaTesty {
	[Fact]
	public void Wedka_przechyl_rzut_zwijanie_hamulec_i_pasek_zylki() {
		using Sesja s = new Sesja();
		Przyneta p = LowiskoTesty.Zalozona(s);
		SpringJoint linka = GameObject.Find("Agrafka").GetComponent<SpringJoint>();
		Quaternion przed = GameObject.Find("Wedzisko").transform.rotation;
		s.W("tilt 0.5 0.5", "wait 0.5", "tilt 0 0");
		Assert.NotEqual(przed.eulerAngles, GameObject.Find("Wedzisko").transform.rotation.eulerAngles);
		s.W("hold rotateTouchPad 0 0", "release rotateTouchPad");
		Assert.Equal(45, linka.maxDistance);
		Assert.False(Uchwyt.rzut);
		Assert.Equal("mach", GameObject.Find("Wedzisko").audio.clip.name);
		s.W("hold moveTouchPad 0 0.5", "wait 2");
		Assert.Equal(50, Kolowrotek.speed);
		Assert.InRange(linka.maxDistance, 43.9f, 44.1f);
		Assert.True(s.Widac("POLAND rz.Odra Twister Lb5.0 44/45m"));
		// The fish pulls the lure 0.3 away: doubled tension is over the brake, so the line slips out.
		p.transform.position += new Vector3(0, 0, 0.3f);
		s.W("wait 1");
		Assert.Equal(-50, Kolowrotek.speed);
		Assert.InRange(linka.maxDistance, 44.3f, 44.6f);
		Assert.Equal(1, s.Ekran.First(w => w.rodzaj == "HorizontalScrollbar").alfa);
		s.W("slide 1 0.9", "wait 1");
		Assert.Equal(50, Kolowrotek.speed);
		s.W("release moveTouchPad", "frame");
		Assert.Equal(0, Kolowrotek.speed);
	}

	[Fact]
	public void Branie_wedlug_skutecznosci_i_rozmiaru_albo_plusk_odmowy() {
		using Sesja s = new Sesja();
		Przyneta p = LowiskoTesty.Zalozona(s);
		Ryba okon = Sesja.Skrypt<Ryba>("Okon");
		p.skutecznosc[okon.idRyby] = 0;
		s.W("hit Okon Twister#3");
		Assert.True(GameObject.Find("WaterS(Clone)"));
		Assert.True(s.Zalogowano("vibrate 40 ms"));
		Assert.False(okon.hingeJoint);
		Ryba bolen = LowiskoTesty.Branie(s, p);
		Assert.Same(p.rigidbody, bolen.hingeJoint.connectedBody);
		Assert.False(Ryba.branie);
		Assert.InRange(bolen.myRozm, 20, 80);
		Assert.Equal(4 * (bolen.myRozm / 80) * (bolen.myRozm / 80), bolen.rigidbody.mass, 4);
		Assert.Equal(0.1f * bolen.myRozm / 10, bolen.transform.localScale.x, 4);
		Assert.True(s.Zalogowano("vibrate 20 ms"));
	}

	[Fact]
	public void Hol_zaciecie_i_zerwanie_zylki() {
		using Sesja s = new Sesja();
		Przyneta p = LowiskoTesty.Zalozona(s);
		Ryba bolen = LowiskoTesty.Branie(s, p);
		s.W("snap Bolen", "frame");
		Assert.Equal(5, bolen.hingeJoint.breakForce);
		Assert.True(s.Zalogowano("vibrate 30 ms"));
		s.W("wait 1");
		Assert.NotEmpty(bolen.rigidbody.sily);
		s.W("snap Twister#3", "wait 1.2");
		Assert.True(s.Zalogowano("vibrate 50 ms"));
		Assert.True(Ryba.branie);
		s.W("wait 2");
		Assert.False(p);
	}
}
