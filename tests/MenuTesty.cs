/*
 * Checks the main menu scene: texts in the system language, the player's name, new game and
 * continue, saving and loading, reset, the basket summary, music mute, quitting after two presses,
 * the rewarded video, the link and scene buttons, the stars for levels passed, duels and the
 * studio banner. Each test builds a fresh session, sends clicks, keys and waits, and then reads
 * static fields, prefs, what is on screen and the log.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTesty {
	[Fact]
	public void Teksty_i_flaga_w_jezyku_systemu() {
		// A session made with the Polish system language shows Polish menu texts, while the
		// default one shows English texts and the English flag.
		using (Sesja s = new Sesja(SystemLanguage.Polish)) {
			s.W("frame");
			Assert.True(s.Widac("NOWA GRA"));
			Assert.True(s.Widac("Łowiska"));
		}
		using (Sesja s = new Sesja()) {
			s.Gracz();
			Assert.True(s.Widac("NEW GAME"));
			Assert.Equal("flagaEN", s.Widget("Welcome Ala").obraz);
		}
	}

	[Fact]
	public void Imie_gracza_i_OK() {
		using Sesja s = new Sesja();
		s.W("type Ala", "wait 1", "click OK", "frame");
		Assert.Equal("Ala", PlayerPrefs.GetString("playerName"));
		Assert.True(s.Widac("Welcome Ala"));
		Assert.False(s.Widac("Enter your name"));
	}
	[Fact]
	public void Nowa_gra_i_kontynuuj_prowadza_do_listy_lowisk() {
		using Sesja s = new Sesja();
		s.W("click NEW GAME", "frame");
		Assert.Equal("lowiska", Application.loadedLevelName);
		s.W("load Menu", "frame");
		Assert.True(s.Widac("CONTINUE"));
	}

	[Fact]
	public void Zapis_potem_wyjscie_dwoma_nacisnieciami_albo_powrot() {
		using Sesja s = new Sesja();
		s.W("wait 2");
		Localization.waluta = 12;
		s.W("click SAVE", "wait 1.5");
		Assert.Equal(12, PlayerPrefs.GetFloat("waluta"));
		Assert.True(s.Widac("Trophies saved"));
		// One QUIT press does not quit even after 3.5 s; only the second press logs the quit.
		s.W("click QUIT", "wait 3.5");
		Assert.False(s.Zalogowano("Quit"));
		s.W("click QUIT", "wait 3.5");
		Assert.True(s.Zalogowano("Quit"));
		s.W("click BACK", "frame");
		Assert.False(s.Widac("Trophies saved"));
	}
	[Fact]
	public void Wczytaj_przywraca_a_zeruj_daje_domyslne() {
		using Sesja s = new Sesja();
		s.W("wait 2");
		Localization.waluta = 40;
		Localization.HookValue = 7;
		s.W("click SAVE", "wait 1.5", "click BACK");
		Localization.waluta = 1;
		s.W("click LOAD", "frame");
		Assert.True(s.Widac("Load or\nreset the game"));
		s.W("click LOAD");
		// Loading brings back the saved 40 FA and hook value 7, and after 3.5 s it goes on to the
		// fishery list.
		Assert.Equal(40, Localization.waluta);
		Assert.Equal(7, Localization.HookValue);
		s.W("wait 3.5");
		Assert.Equal("lowiska", Application.loadedLevelName);
		s.W("load Menu", "click LOAD", "click GAME RESET", "wait 1.5");
		// A reset gives 0 FA, a hook value of 5, and the default box of three Twister lures of
		// 0.07, 0.1 and 0.12.
		Assert.Equal(0, Localization.waluta);
		Assert.Equal(5, PlayerPrefs.GetFloat("zaczep"));
		Assert.Equal("Twister,0.07,Twister,0.1,Twister,0.12 ", PlayerPrefs.GetString("mySprzet"));
	}

	[Fact]
	public void Koszyk_z_poziomem_punktami_zylka_i_FA() {
		using Sesja s = new Sesja();
		s.W("wait 2");
		Localization.waluta = 3.5f;
		s.W("click SAVE", "frame");
		// The basket view shows the level, the line strength with one decimal place, the FA with
		// two decimal places, and the three lures in the box.
		Assert.True(s.Widac("Level \t1"));
		Assert.True(s.Widac("Lb \t5.0"));
		Assert.True(s.Widac("$ FA \t3.50"));
		Assert.Equal(3, s.Ekran.Count(w => w.rodzaj == "DrawTexture" && w.obraz == "Twister"));
		Sesja.Przecinek();
		s.W("click BACK", "click SAVE", "frame");
		// With a decimal comma set, the saved lure mass is still read as 0.07.
		Assert.Equal(0.07f, Sesja.Skrypt<Menu>("Menu").myKoszyk[0].GetComponent<Przyneta>().masaPrzynetyWz);
	}

	[Fact]
	public void Muzyka_wlaczana_i_wylaczana_zapamietana() {
		string prefs;
		using (Sesja s = new Sesja()) {
			s.W("wait 2");
			Assert.True(Foo.muza.isPlaying);
			s.W("click glosnik");
			Assert.False(Foo.muza.isPlaying);
			Assert.Equal(1, PlayerPrefs.GetInt("wycisz"));
			// The prefs are passed on to a second session to check that the mute was saved and is
			// applied at start.
			prefs = s.Prefs;
		}
		using (Sesja s = new Sesja(prefs: prefs)) {
			s.W("frame");
			Assert.False(Foo.muza.isPlaying);
			s.W("click glosnik");
			Assert.True(Foo.muza.isPlaying);
		}
	}

	[Fact]
	public void Wyjscie_klawiszem_dopiero_za_drugim_razem() {
		using Sesja s = new Sesja();
		s.W("key escape");
		Assert.True(s.Widac("REPEAT to exit"));
		s.W("wait 4");
		Assert.False(s.Zalogowano("Quit"));
		s.W("key escape", "wait 3.5");
		Assert.True(s.Zalogowano("Quit"));
	}

	[Fact]
	public void Zarabiaj_przez_film_z_nagroda() {
		using Sesja s = new Sesja();
		s.W("frame");
		Assert.False(s.Widac("EARN"));
		// The EARN button appears only once a rewarded video is loaded; the click pays its 30 and
		// clears the video flag.
		Reklamy.AdService.LoadRewardedVideo(30);
		s.W("frame", "click EARN", "frame");
		Assert.Equal(30, Foo.kasaRek);
		Assert.False(Foo.videoR);
	}

	[Fact]
	public void Linki_spolecznosciowe() {
		using Sesja s = new Sesja();
		s.W("click youtube", "click facebook", "click home", "click twitter");
		Assert.Equal(4, s.Log.Count(l => l.StartsWith("OpenURL https://") || l.StartsWith("OpenURL http://studio.example/games")));
	}

	[Fact]
	public void Przyciski_sklepu_lowisk_i_ryb() {
		using Sesja s = new Sesja();
		s.W("click Shop", "frame");
		Assert.Equal("sklep", Application.loadedLevelName);
		s.W("load Menu", "click Fisheries", "frame");
		Assert.Equal("lowiska", Application.loadedLevelName);
		s.W("load Menu", "click ryby", "frame");
		Assert.Equal("ryby", Application.loadedLevelName);
	}

	[Fact]
	public void Gwiazdki_za_zaliczone_poziomy() {
		using Sesja s = new Sesja();
		s.W("wait 2");
		Lowiska.dostepnyLewel = 5;
		s.W("frame");
		// With level 5 unlocked, three stars are drawn on both the menu and the list. On the list
		// they are drawn after the background, so they show on top of it.
		Assert.Equal(3, s.Ekran.Count(w => w.obraz == "gwiazdka"));
		s.W("load lowiska", "frame");
		Assert.Equal(3, s.Ekran.Count(w => w.obraz == "gwiazdka"));
		Assert.True(s.Ekran.FindIndex(w => w.obraz == "gwiazdka") > s.Ekran.FindIndex(w => w.obraz == "tloLowiska"));
	}
	[Fact]
	public void Pojedynek_nik_przeciwnika_naglowek_i_ostatnie_wyniki() {
		using Sesja s = new Sesja();
		// The three results go to different tables: the player's own and the opponent's appear in
		// the ranking, but the third does not.
		Sesja.Wynik("Ala9", "2", 3); Sesja.Wynik("Bob9", "2", 4, "inne"); Sesja.Wynik("Cez9", "2", 5, "trzecie");
		s.Gracz("Ala9");
		s.W("click Duel", "frame");
		Assert.Contains(s.Ekran, w => w.rodzaj == "TextField");
		s.W("type Bob9", "wait 1", "click OK", "frame");
		Assert.True(s.Widac("Duel: Ala9 -vs- Bob9"));
		s.W("click Fisheries", "click Odra", "frame");
		string ranking = Sesja.Skrypt<HSController>("Lowiska").formText;
		Assert.Contains("Bob9", ranking);
		Assert.Contains("Ala9", ranking);
		Assert.DoesNotContain("Cez9", ranking);
	}

	[Fact]
	public void Baner_ze_strony_studia_otwiera_link_albo_zakup_FULL() {
		string plik = System.IO.Path.Combine(System.AppContext.BaseDirectory, "studio", "fishingASP.txt"), link = File.ReadAllText(plik);
		using (Sesja s = new Sesja()) {
			s.Gracz();
			s.W("load Menu", "click fishingASP");
			Assert.True(s.Zalogowano("OpenURL " + link));
		}
		try {
			File.WriteAllText(plik, "StoreInventory.BuyItem( PhyreAssets.FULL.ItemId )");
			using Sesja s = new Sesja();
			s.Gracz();
			s.W("load Menu", "click fishingASP");
			Assert.True(s.Zalogowano("BuyItem full"));
			Assert.Equal(1, Foo.Full);
		} finally {
			// The banner file is restored in the finally block, so later runs read the original
			// link even if an assertion fails.
			File.WriteAllText(plik, link);
		}
	}
}
