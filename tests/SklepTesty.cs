/*
 * Tests of the shop scene. Each test opens a fresh Sesja, sets the wallet in Localization.waluta,
 * and drives the screen with text commands through W. It then reads the Sklep script's basket, the
 * Localization statics and PlayerPrefs. Disposing the session also fails the test if any script
 * logged an exception.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class SklepTesty {
	static Sklep Sklep { get { return Sesja.Skrypt<Sklep>("Sklep"); } }

	[Fact]
	public void Zakup_przynety_paski_waga_opis_i_pierwsze_wolne_miejsce() {
		using Sesja s = new Sesja();
		Localization.waluta = 5;
		s.W("load sklep", "click Kopyto", "frame");
		// For Kopyto, the first word of the five horizontal scrollbars is expected to read 5.00,
		// 6.00, 8.00, 4.00 and 6.00.
		Assert.Equal(new[] { "5.00", "6.00", "8.00", "4.00", "6.00" }, s.Ekran.Where(w => w.rodzaj == "HorizontalScrollbar").Select(w => w.tekst.Split(' ')[0]));
		Assert.StartsWith("Kopyto: a soft", s.Ekran.Single(w => w.rodzaj == "TextArea").tekst);
		s.W("slide 1 0.15", "click 15g");
		// A wallet of 5 does not cover the 15g bait, so basket slot 3 stays empty.
		Assert.Null(Sklep.myKoszyk[3]);
		Localization.waluta = 20;
		s.W("click Kopyto", "slide 1 0.15", "click 15g");
		Assert.Equal("Kopyto", Sklep.myKoszyk[3].name);
		Assert.Equal(0.15f, Sklep.myKoszyk[3].GetComponent<Przyneta>().masaPrzynetyWz);
		// The purchase takes 10 from the wallet (20 - 10). Index 3 is expected to be the first
		// free slot.
		Assert.Equal(10, Localization.waluta);
	}

	[Fact]
	public void Zylka_po_20_FA_za_Lb_do_granicy_portfela() {
		using Sesja s = new Sesja();
		Localization.waluta = 30;
		s.W("load sklep", "click Kit upgrade", "click Lb: 5.0", "slide 1 7", "frame");
		// The slider is pushed to 7 but stops at 6.5. The 1.5 Lb above 5.0, at 20 FA each, costs
		// exactly the 30 in the wallet.
		Assert.True(s.Widac("Lb 6.5"));
		s.W("click Lb 6.5");
		Assert.Equal(0, Localization.waluta);
		Assert.Equal(6.5f, Localization.HookValue);
	}

	[Fact]
	public void Zakup_marki() {
		using Sesja s = new Sesja();
		Localization.waluta = 100;
		s.W("load sklep", "click Kit upgrade", "click Jaxon");
		// Jaxon costs 84 (100 - 84 = 16).
		Assert.Equal(16, Localization.waluta);
		Assert.Equal("Jaxon", Localization.Marka.name);
		s.W("click kosz");
		// Only the basket click writes the brand to PlayerPrefs.
		Assert.Equal("Jaxon", PlayerPrefs.GetString("marka"));
	}

	[Fact]
	public void Produkty_wyszarzone_gdy_kupione_i_przywracanie_zakupow() {
		using Sesja s = new Sesja();
		StoreInventory.GiveItem(PhyreAssets.SOLA.ItemId, 1);
		s.W("load sklep", "click ENHANCE GAME", "wait 1");
		Widget sola = s.Ekran.Single(w => w.rodzaj == "Button" && w.tekst == "Sola");
		Assert.Equal(0.5f, sola.alfa);
		Assert.Equal("visa2", sola.obraz);
		// The owned product is drawn at half alpha with visa2. The unowned one keeps visa1.
		Assert.Equal("visa1", s.Ekran.Single(w => w.rodzaj == "Button" && w.tekst == "Boszkowo").obraz);
		s.W("click Boszkowo");
		Assert.True(s.Zalogowano("BuyItem boszkowo"));
		// Clicking a product only logs the store purchase. It does not unlock Foo.Boszkowo.
		Assert.False(Foo.Boszkowo);
		s.W("click ENHANCE GAME", "click Restore", "frame");
		Assert.True(s.Zalogowano("RestoreTransactions"));
		Assert.Equal("lowiska", Application.loadedLevelName);
	}

	[Fact]
	public void Odbior_FA_z_paczki() {
		using Sesja s = new Sesja();
		s.W("load sklep", "frame");
		StoreInventory.GiveItem(PhyreAssets.STO_PACK.ItemId, 1);
		// The pack is granted after the scene loads, so two frames pass before its 100 FA button
		// is clicked.
		s.W("frame", "frame", "click 100 $FA");
		Assert.Equal(100, Localization.waluta);
		Assert.Equal(0, PlayerPrefs.GetFloat("FA"));
		Assert.False(Foo.OK);
	}

	[Fact]
	public void Zapis_koszyka_i_wyjscie() {
		using Sesja s = new Sesja();
		Sesja.Przecinek();
		Localization.waluta = 7;
		s.W("load sklep", "click kosz", "frame");
		// The gear string keeps decimal dots even with a comma culture set.
		Assert.Equal("Twister,0.07,Twister,0.1,Twister,0.12,", PlayerPrefs.GetString("mySprzet"));
		Assert.Equal(7, PlayerPrefs.GetFloat("waluta"));
		Assert.Equal("Menu", Application.loadedLevelName);
		s.W("load sklep", "key escape", "frame");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
