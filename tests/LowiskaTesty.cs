/*
 * Checks the fishery list scene through a scripted session: which fisheries are greyed out by the
 * unlocked level, how an entry fee is charged or refused, what the detail view shows, how a
 * purchase unlocks levels, and that a reward is paid once. Each test first sets static game
 * fields, then sends clicks, waits and frames, then reads both the static fields and the saved
 * prefs.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class LowiskaTesty {
	[Fact]
	public void Lista_wyszarzona_wpisowe_ponad_zaplacone_i_komunikaty() {
		using Sesja s = new Sesja();
		Lowiska.dostepnyLewel = 4;
		Localization.waluta = 10;
		s.W("load lowiska", "frame");
		// With level 4 unlocked, the asp fishery is drawn fully opaque, while pike and zander are
		// drawn at half alpha as locked.
		Assert.Equal(1, s.Widget("Catch dimensional asp").alfa);
		Assert.Equal(0.5f, s.Widget("Catch dimensional pike").alfa);
		Assert.Equal(0.5f, s.Widget("zander").alfa);
		s.W("click zander", "frame");
		Assert.True(s.Widac("Failed the previous level"));
		s.W("click pike", "frame");
		Assert.True(s.Widac("Need on the buy\n more $FA 15.0"));
		Localization.waluta = 30;
		s.W("click pike", "frame");
		// Paying the fee of 25 out of 30 leaves 5. Both the spent sum and the rest are stored in
		// prefs before the level loads.
		Assert.Equal(5, Localization.waluta);
		Assert.Equal(25, PlayerPrefs.GetFloat("kupione"));
		Assert.Equal(5, PlayerPrefs.GetFloat("waluta"));
		Assert.Equal("Boszkowo", Application.loadedLevelName);
	}

	[Fact]
	public void Szczegoly_lowiska_obraz_najlepsi_opis_i_wejscie() {
		using Sesja s = new Sesja();
		Sesja.Wynik("Ola16", "2", 77);
		s.W("load lowiska", "click Odra", "frame");
		Assert.True(s.Widac("The best in Odra"));
		Assert.Contains("Ola16", s.Widget("Ola16").tekst);
		Assert.StartsWith("River Odra.", s.Ekran.Single(w => w.rodzaj == "TextArea").tekst);
		Assert.Contains(s.Ekran, w => w.rodzaj == "DrawTexture" && w.obraz == "Odra");
		s.W("click Catch dimensional asp", "frame");
		Assert.Equal("Odra", Application.loadedLevelName);
		Assert.Equal(0.5f, Foo.muza.volume);
	}

	[Fact]
	public void Zamkniete_lowisko_zakup_niezaplacony_film_i_powrot() {
		using Sesja s = new Sesja();
		s.W("wait 1.5", "load lowiska", "click Boszkowo", "click Catch dimensional pike", "frame");
		Assert.True(s.Widac("Failed the previous level"));
		Assert.True(s.Widac(PhyreAssets.BOSZKOWO.Description));
		Assert.False(s.Widac("Test and earn"));
		s.W("click Pay and continue", "frame");
		Assert.True(s.Zalogowano("BuyItem boszkowo"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(2, Lowiska.dostepnyLewel);
		Reklamy.AdService.LoadRewardedVideo(20);
		s.W("load lowiska", "click Boszkowo", "click Catch dimensional pike", "click Test and earn", "frame");
		Assert.Equal(20, Foo.kasaRek);
		s.W("click Catch More Fish", "frame");
		Assert.True(s.Widac("Boszkowo"));
		// A purchase counts in a game that was not just reset, as after a restart with a save.
		using Sesja t = new Sesja(prefs: s.Prefs);
		// The item is given after the second session has started from the first session's prefs.
		// Loading the list then unlocks level 4 and counts 25 as bought.
		StoreInventory.GiveItem(PhyreAssets.BOSZKOWO.ItemId, 1);
		t.W("load lowiska", "frame");
		Assert.Equal(4, Lowiska.dostepnyLewel);
		Assert.Equal(25, Localization.kupione);
		Assert.Equal(1, t.Widget("Catch dimensional pike").alfa);
	}

	[Fact]
	public void Nagroda_odebrana_raz() {
		using Sesja s = new Sesja();
		Foo.kasaRek = 15;
		s.W("load lowiska", "click tapjoy");
		Assert.Equal(15, Localization.waluta);
		Assert.Equal(15, PlayerPrefs.GetFloat("waluta"));
		// Two seconds later the reward button is gone and the balance is still 15, so the payout
		// was not repeated.
		s.W("wait 2");
		Assert.False(s.Widac("tapjoy"));
		Assert.Equal(15, Localization.waluta);
	}
}
