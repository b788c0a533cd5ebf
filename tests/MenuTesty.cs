using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTesty {
	[Fact]
	public void Teksty_i_flaga_w_jezyku_systemu() {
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
}
