/*
 * Checks the records scene, photos and screenshots, swipe detection, and the online score calls.
 * The records tests load a record string into a static field, open the scene, and then drive taps,
 * pads and frames. The online test checks the score hash against .NET's MD5 and reads rankings
 * through the HSController coroutine.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RekordyTesty {
	[Fact]
	public void Rekordowa_ryba_przyneta_lowisko_klasyfikacja_i_sterowanie() {
		using Sesja s = new Sesja();
		s.Gracz("Iga36");
		Sesja.Wynik("Iga36", "2", 4);
		Sesja.Wynik("Iga36", "4", 6);
		// The scores of 4 and 6 on levels 2 and 4 add up to the 10.00 shown in the general
		// classification.
		PlayerPrefs.SetFloat("2", 4);
		PlayerPrefs.SetFloat("4", 6);
		// Each record has six comma-separated fields. The caption uses the fish, size, lure, lure
		// mass and fishery, and the board's texture takes the fishery's name.
		Localization.myRyby = "1,Szczupak,75,Twister,0.1,POLAND Boszkowo";
		s.W("load ryby", "wait 0.1");
		Assert.True(s.Widac("RECORD fish: Pike 75 cm\nBait: Twister 0.1 g\nFisheries: POLAND Boszkowo"));
		Assert.Equal("POLAND Boszkowo", GameObject.Find("Plansza").renderer.material.mainTexture.name);
		Assert.True(s.Widac("General Classification"));
		Assert.Contains("10.00  Iga36", Sesja.Skrypt<HSController>("Ustawianie").formText);
		Assert.True(s.Widac("\n10.00 Iga36"));
		Ryba rekord = Sesja.Skrypt<Ryba>("Szczupak");
		Assert.Same(GameObject.Find("Agrafka").rigidbody, rekord.hingeJoint.connectedBody);
		s.W("tap Szczupak");
		Assert.True(GameObject.Find("Ustawianie").audio.isPlaying);
		Assert.Equal("Szczupak", rekord.animation.gra);
		// Tapping the record plays the scene's sound and the fish's own animation, and gives it a
		// single push of 150 to the left.
		Assert.Equal(150 * Vector3.left, rekord.rigidbody.sily.Single());
		Transform dno = GameObject.Find("Dno").transform;
		s.W("hold moveTouchPad -0.99 0.99", "release moveTouchPad", "hold rotateTouchPad 0.99 -0.99", "wait 0.2", "release rotateTouchPad", "frame 2");
		Assert.False(GameObject.Find("Ekran").audio.isPlaying);
		// Full pad moves followed by releases leave the bottom unturned at scale 4 and the screen
		// sound stopped.
		Assert.Equal(Quaternion.identity, dno.rotation);
		Assert.Equal(4, dno.localScale.x);
		s.W("tap Dno", "hold moveTouchPad 0 0.5", "hold rotateTouchPad 0.5 0.5", "wait 0.5");
		Assert.NotEqual(Vector2.zero, dno.renderer.material.mainTextureOffset);
		// After a tap on the bottom, half pad moves for 0.5 s turn it by 20 to 25 degrees, grow it
		// to 4.3–4.5 and scroll its texture.
		Assert.InRange(dno.eulerAngles.y, 20, 25);
		Assert.InRange(dno.localScale.x, 4.3f, 4.5f);
		// Two records, on a phone with a decimal comma: the first one tapped plays its own clip.
		Sesja.Przecinek();
		Localization.myRyby = "1,Szczupak,75,Twister,0.1,POLAND Boszkowo,1,Bolen,60,Twister,0.1,POLAND rz.Odra";
		// The asp is moved away before the tap, so the tap lands on the pike.
		s.W("load ryby", "wait 0.1", "move Bolen 3 2.5 -8", "tap Szczupak");
		Assert.Equal("Szczupak", Sesja.Skrypt<Ryba>("Szczupak").animation.gra);
		Assert.Equal(0.07f, Sesja.Skrypt<Ustawianie>("Ustawianie").myPrzynety[0].GetComponent<Przyneta>().masaPrzynetyWz);
	}

	[Fact]
	public void Zdjecie_i_zrzut_ze_sciezka_albo_brakiem_uprawnien_OK_do_menu() {
		using (Sesja s = new Sesja()) {
			Localization.myRyby = "1,Szczupak,75,Twister,0.1,POLAND Boszkowo";
			s.W("load ryby", "tap Dno", "frame", "click esc", "wait 1.1");
			string plik = Path.Combine(Application.persistentDataPath, WebCamera.nazwapliku);
			Assert.True(File.Exists(plik));
			// The photo is written under the persistent data path, and the message shows that path
			// joined with a forward slash.
			Assert.True(s.Widac("The picture was taken and saved to disk:\n" + Application.persistentDataPath + "/" + WebCamera.nazwapliku));
			s.W("click OK", "frame");
			Assert.Equal("Menu", Application.loadedLevelName);
			File.Delete(plik);
		}
		using (Sesja s = new Sesja()) {
			AndroidJavaObject.zezwolenia.Clear();
			s.W("load ryby", "tap Dno", "frame", "click esc", "wait 1.1");
			Assert.True(s.Widac("Error. Set permissions for FishingAsp3D"));
			File.Delete(Path.Combine(Application.persistentDataPath, WebCamera.nazwapliku));
			s.W("key escape");
			Assert.True(s.Zalogowano("screenshot "));
			// The camera still runs as the frame ends, when the screenshot is taken.
			WebCamTexture kamera = (WebCamTexture)GameObject.Find("Zrzut").renderer.material.mainTexture;
			Assert.True(kamera.isPlaying);
			s.W("frame");
			Assert.False(kamera.isPlaying);
			// Substring(11) removes the 11-character prefix "screenshot " and leaves the file
			// path.
			File.Delete(s.Log.Last(l => l.StartsWith("screenshot ")).Substring(11));
			// The photo is saved once; the next escape goes back to the Menu.
			s.W("click esc", "frame");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void Wykrywanie_przesuniecia() {
		using Sesja s = new Sesja();
		s.W("load ryby", "swipe 100 100 110 300 0.2");
		PrzerzucEkran p = Sesja.Skrypt<PrzerzucEkran>("Przerzuc");
		// A swipe that is mostly vertical sets moving but plays no sound. A 200 px horizontal
		// swipe in 0.2 s sets moving and plays the sound, while the same swipe over 2 s does not
		// count.
		Assert.True(p.moving);
		Assert.False(p.audio.isPlaying);
		p.moving = false;
		s.W("swipe 100 300 300 310 0.2");
		Assert.True(p.moving);
		Assert.True(p.audio.isPlaying);
		p.moving = false;
		s.W("swipe 100 300 300 310 2");
		Assert.False(p.moving);
	}
}

public class OnlineTesty {
	[Fact]
	public void Wynik_wyslany_z_podpisem_i_ranking_pobrany() {
		using Sesja s = new Sesja();
		// The score hash is the lowercase hex MD5 of the name, the score and a fixed suffix joined
		// as one string.
		Assert.Equal(System.Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("Eda3912.5YOUR_SECRET_KEY"))).ToLowerInvariant(), Md5.Md5Sum("Eda39" + 12.5f + "YOUR_SECRET_KEY"));
		Sesja.Wynik("Eda39", "8", 12.5f);
		Assert.True(s.Zalogowano("server: addscore scores 8 Eda39 12.5"));
		HSController hs = new GameObject("hs").AddComponent<HSController>();
		hs.gameObject.AddComponent<GUIText>();
		hs.StartCoroutine(hs.getScores("scores", "best8", "Eda39"));
		s.W("frame");
		// Asking with a player name adds a Place line after the list; with an empty name only the
		// list is returned.
		Assert.Equal("1. 12.50  Eda39\nPlace 1: 12.50  Eda39\n", hs.formText);
		WWW zly = new WWW("http://scores.example/zik/addscore.php?name=Eda39&score=99&hash=0&table=scores&columName=8");
		Assert.NotNull(zly.error);
		hs.StartCoroutine(hs.getScores("scores", "best8", ""));
		s.W("frame");
		Assert.Equal("1. 12.50  Eda39\n", hs.formText);
		Sesja.Przecinek();
		// With a decimal comma and a non-ASCII name, the score is still sent as 7.5.
		Sesja.Wynik("Łukasz39", "9", 7.5f);
		Assert.True(s.Zalogowano("server: addscore scores 9 Łukasz39 7.5"));
	}
}
