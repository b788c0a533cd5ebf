/*
 * Tests of the rules that jobs rest on: the fishing-ground entry fee, the bite weight window, fish
 * size range, scoring, the record and a full save/load round trip. ScenyTesty loads every scene by
 * index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class ZasadyTesty {
	[Fact]
	public void Wpisowe_pobierane_tylko_ponad_zaplacone() {
		using Sesja s = new Sesja();
		Lowiska.dostepnyLewel = 5;
		Localization.kupione = 25;
		Localization.waluta = 30;
		s.W("load lowiska", "click zander", "frame");
		Assert.Equal(5, Localization.waluta);
		// The zander fee tops up kupione from 25 to 50 and charges only the 25 difference.
		Assert.Equal(50, Localization.kupione);
		s.W("load lowiska", "click pike", "frame");
		// The pike is not charged, since its fee does not exceed the 50 already paid.
		Assert.Equal(5, Localization.waluta);
		Assert.Equal("Boszkowo", Application.loadedLevelName);
	}

	[Fact]
	public void Ryba_odmawia_przynety_spoza_okna_wagi_a_rozmiar_w_zakresie() {
		using Sesja s = new Sesja();
		s.W("load 4", "frame");
		Ryba szczupak = Sesja.Skrypt<Ryba>("Szczupak");
		int wziete = 0, odmowy = 0;
		for (int i = 0; i < 300; i++) {
			// Branie is reset on every draw because a refusal leaves it false.
			Ryba.branie = true;
			szczupak.ustawRybe(0.07f);
			Assert.InRange(szczupak.myRozm, 25, 120);
			float kf = 120 / szczupak.myRozm, masa = 12 / (kf * kf);
			// Example: size 60 gives kf 2 and mass 3, inside 0.21 to 7 for a 0.07 bait. Size 120
			// gives mass 12, which is refused.
			bool wOknie = masa >= 0.07f * 3 && masa <= 0.07f * 100;
			Assert.Equal(wOknie, Ryba.branie);
			if (wOknie) { wziete++; Assert.Equal(masa, szczupak.rigidbody.mass); } else odmowy++;
		}
		// With seed 7, the 300 draws must include both outcomes.
		Assert.True(wziete > 0 && odmowy > 0);
	}

	/// <summary>Lands the hooked fish with the given size and weight.</summary>
	static void Wyladuj(Sesja s, Przyneta p, string ryba, float rozmiar, float masa) {
		Ryba r = LowiskoTesty.Branie(s, p, ryba);
		r.myRozm = rozmiar;
		r.rigidbody.mass = masa;
		// Fish at or above minRozm go to the net. Smaller ones are released.
		s.W("tap " + ryba, "wait 1.2", "click " + (rozmiar >= r.minRozm ? "siatka" : "wypusc"), "wait 7.1");
	}

	[Fact]
	public void Tylko_wymiarowe_ryby_daja_FA_i_punkty_premia_raz_rekord_tylko_wiekszy() {
		using Sesja s = new Sesja();
		// The record and the box are kept with a decimal dot on any phone.
		Sesja.Przecinek();
		Przyneta p = LowiskoTesty.Zalozona(s);
		Assert.Equal(0.12f, p.rigidbody.mass);
		Assert.Equal("Twister,0.07,Twister,0.1,Twister,0.12,", Sprzet.mySprzet);
		TimeTime.czekajInfo = false;
		Wyladuj(s, p, "Bolen", 30, 1);
		Assert.Equal(0, Localization.waluta);
		Assert.Equal(0, bolen.scores);
		// An undersized fish earns no FA and no points, yet still becomes the record.
		Assert.False(bolen.zaliczone);
		Assert.StartsWith("0.750,Bolen,30.0", Localization.myRyby);
		Wyladuj(s, p, "Okon", 25, 0.5f);
		// A 0.5 kg perch gives 0.05 FA.
		Assert.Equal(0.05f, Localization.waluta, 4);
		Assert.Equal(0.5f, bolen.scores, 4);
		Assert.StartsWith("0.750,Bolen,30.0", Localization.myRyby);
		Wyladuj(s, p, "Bolen", 50, 2);
		Wyladuj(s, p, "Bolen", 45, 2);
		Assert.Equal(14.5f, bolen.scores, 4);
		Assert.Equal(0.45f, Localization.waluta, 4);
		// The two 2 kg asps add 0.4 FA and 14 points, with the bonus counted once. The record
		// moves to 50 only, because 45 is smaller.
		Assert.StartsWith("1.250,Bolen,50.0", Localization.myRyby);
	}

	[Fact]
	public void Zapis_potem_wczytanie_przywraca_ten_sam_postep() {
		string prefs;
		using (Sesja s = new Sesja()) {
			Localization.waluta = 120;
			s.W("wait 1.5", "load sklep", "click Kit upgrade", "click Mikado", "click kosz", "frame");
			Localization.HookValue = 8;
			Localization.kupione = 50;
			Localization.waga = 3;
			Menu.aktualnyLewel = 5;
			Sprzet.mySprzet = "Kopyto,0.15,Twister,0.07,";
			s.W("click SAVE", "wait 1.5");
			prefs = s.Prefs;
		}
		using (Sesja s = new Sesja(prefs: prefs)) {
			s.W("frame");
			// Mikado cost 96 (120 - 96 = 24).
			Assert.Equal(24, Localization.waluta);
			Assert.Equal(8, Localization.HookValue);
			Assert.Equal(50, Localization.kupione);
			Assert.Equal(3, Localization.waga);
			Assert.Equal(5, Menu.aktualnyLewel);
			// The unlocked level is restored from the saved current level.
			Assert.Equal(5, Lowiska.dostepnyLewel);
			Assert.Equal("Mikado", Localization.Marka.name);
			Assert.Equal("Kopyto,0.15,Twister,0.07,", Sprzet.mySprzet);
		}
	}
}

public class ScenyTesty {
	[Fact]
	public void Kazda_scena_laduje_sie_bez_wyjatku() {
		using Sesja s = new Sesja();
		for (int i = 0; i < Sceny.Nazwy.Length; i++) {
			s.W("load " + i, "wait 1");
			// Each index must load its named scene. Dispose catches any script exception.
			Assert.Equal(Sceny.Nazwy[i], Application.loadedLevelName);
		}
	}
}
