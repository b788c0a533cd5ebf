/*
 * Runs the level timer and the end-of-level screens of a fishing level. Start localizes the
 * messages and the target fish name by system language, and swaps GUI fonts on tall screens. It
 * also reads the level number and fish name from the bolen component on the Main Camera. Each
 * OnGUI call either counts down, then counts up in a training phase if the level was not passed in
 * time, or, once odliczanie is cleared, shows results, scores and a button back to the menu.
 * Static flags on bolen, Menu, Lowiska and Foo carry state across scenes, and jednaSyrena makes
 * the score request and sound fire at most once.
 */
using UnityEngine;

[System.Serializable]
public class TimeTime : MonoBehaviour 
{
	/// <summary>
	/// Countdown length in seconds. While positive OnGUI counts down; OnGUI sets it to 0 at expiry,
	/// and that zero is what switches the timer into counting up.
	/// </summary>
	public float odliczanieSekund;
	/// <summary>
	/// Remaining seconds below which the timer text turns red.
	/// </summary>
	public float odliczanieCzerwone;
	/// <summary>
	/// Training limit, set in Start to twice the initial countdown, measured from the same
	/// Menu.startTime.
	/// </summary>
	float odliczanieTrening;
	bool reklama;
	[System.NonSerialized]
	public static bool czekajInfo=true;
	/// <summary>
	/// Zero means advance to the next level; any other value is the level to jump to.
	/// </summary>
	public int lewelNext;
	public Texture puchar;
	public GUISkin skin1;
	public GUISkin skin2;
	public GUISkin skin3;
	/// <summary>
	/// When ticked, OnGUI copies it into bolen.zaliczone once and clears it again.
	/// </summary>
	public bool co=false;

	string textTime;
	float guiTime;
	bool odliczanie=true;
	bool pucharFlaga;
	public bool jednaSyrena=true;
	string lewel;
	
	/// <summary>
	/// These Polish defaults stay in use when the system language is Polish, whose branch in Start
	/// is empty.
	/// </summary>
	string aktualne="Aktualne miejsce";
	string lider="Wynik lidera:";
	string wynik="Twój wynik: ";
	string niezostal=" nie został złowiony w zadanym czasie\nKONTYNUUJ TERENING";
	string zostal=" wymiarowy został złowiony\nPOZIOM ZALICZONY";
	string stary="Twój stary RECORD";
	string zlapRybe;

	int _minutes=19;
	/// <summary>
	/// Height multiplier of the position label: three text rows in duel mode, two otherwise.
	/// </summary>
	int wysLabela=2;

	public virtual void Start () 
	{
		if(Localization.pojedynek)wysLabela=3;
		else wysLabela=2;
		// Read before the language branches, which match these exact Polish names; any other name
		// is shown unchanged.
		zlapRybe=((bolen)GameObject.Find("Main Camera").GetComponent(typeof(bolen))).zlapRybe;
		odliczanieTrening=odliczanieSekund*2;
		if(Application.systemLanguage.ToString() =="Russian")
		{
			aktualne="текущая позиция";
			lider="Результат лидера:";
			wynik="Ваша оценка: ";
			niezostal=" не пойман в момент времени \nПродолжить обучение";
			zostal=" Габаритный была поймана \nУровень пройден";
			stary="Ваш старый рекорд";
			if(zlapRybe=="Okon")zlapRybe="Oкунь";
			if(zlapRybe=="Bolen")zlapRybe="Жерех";
			if(zlapRybe=="Sandacz")zlapRybe="Судак";
			if(zlapRybe=="Sum")zlapRybe="Сом";
			if(zlapRybe=="Szczupak")zlapRybe="Щука";
			if(zlapRybe=="Dorsz")zlapRybe="Tреска";
		}
		else if(Application.systemLanguage.ToString() =="German")
		{
			aktualne="Aktuelle Position";
			lider="Das Ergebnis der Marktführer";
			wynik="Ihr Ergebnis: ";
			niezostal=" nicht in der vorgegebenen Zeit erwischt worden \nWEITER TERENINGS";
			zostal=" dimensional gefangen wurde \nBestanden LEVEL";
			stary="Ihr alter RECORD";
			if(zlapRybe=="Okon")zlapRybe="Flussbarsch";
			if(zlapRybe=="Bolen")zlapRybe="Rapfen";
			if(zlapRybe=="Sandacz")zlapRybe="Zander";
			if(zlapRybe=="Sum")zlapRybe="Wels";
			if(zlapRybe=="Szczupak")zlapRybe="Hecht";
			if(zlapRybe=="Dorsz")zlapRybe="Dorsch";
		}
		else if(Application.systemLanguage.ToString() =="French")
		{
			aktualne="Emplacement";
			lider="Le résultat de chef de file:";
			wynik="Votre score: ";
			niezostal="n'a pas été pris dans le déterminée temps\nContinuer TERENING";
			zostal="a été capturé \nNIVEAU passé";
			stary="Votre ancien RECORD";
			if(zlapRybe=="Okon")zlapRybe="Perche";
			if(zlapRybe=="Bolen")zlapRybe="Aspic";
			if(zlapRybe=="Sandacz")zlapRybe="Zander";
			if(zlapRybe=="Sum")zlapRybe="Poisson-chat";
			if(zlapRybe=="Szczupak")zlapRybe="Brochet";
			if(zlapRybe=="Dorsz")zlapRybe="Morue";
		}
		else if(Application.systemLanguage.ToString() =="Spanish")
		{
			aktualne="Ubicación actual";
			lider="El resultado de la empresa líder:";
			wynik="Su puntuación: ";
			niezostal="No ha sido atrapado en el tiempo especificado \n ¿Continuar TERENING";
			zostal="fue capturado \nNIVEL Passed";
			stary="Tu viejo RECORD";
			if(zlapRybe=="Okon")zlapRybe="Perca";
			if(zlapRybe=="Bolen")zlapRybe="áspid";
			if(zlapRybe=="Sandacz")zlapRybe="Zander";
			if(zlapRybe=="Sum")zlapRybe="Bagre";
			if(zlapRybe=="Szczupak")zlapRybe="Lucio";
			if(zlapRybe=="Dorsz")zlapRybe="Bacalao";
		}
		else if(Application.systemLanguage.ToString() =="Italian")
		{
			aktualne="Posizione attuale";
			lider="Il risultato del leader:";
			wynik="Il tuo punteggio: ";
			niezostal="Non è stato catturato nel specificato tempo \nContinuare TERENING";
			zostal="è stato catturato \nLIVELLO passato";
			stary="Il tuo vecchio RECORD";
			if(zlapRybe=="Okon")zlapRybe="Perch";
			if(zlapRybe=="Bolen")zlapRybe="Aspide";
			if(zlapRybe=="Sandacz")zlapRybe="Zander";
			if(zlapRybe=="Sum")zlapRybe="Pesce gatto";
			if(zlapRybe=="Szczupak")zlapRybe="Luccio";
			if(zlapRybe=="Dorsz")zlapRybe="Merluzzo";
		}
		else if(Application.systemLanguage.ToString() =="Dutch")
		{
			aktualne="Huidige locatie";
			lider="Het resultaat van de leider:";
			wynik="Uw score: ";
			niezostal="is niet gevangen in de opgegeven tijd \nDoorgaan TERENING";
			zostal="werd gevangen \nGeslaagd NIVEAU";
			stary="Uw oude record";
			if(zlapRybe=="Okon")zlapRybe="Baars";
			if(zlapRybe=="Bolen")zlapRybe="Adder";
			if(zlapRybe=="Sandacz")zlapRybe="Zander";
			if(zlapRybe=="Sum")zlapRybe="Meerval";
			if(zlapRybe=="Szczupak")zlapRybe="Snoek";
			if(zlapRybe=="Dorsz")zlapRybe="Kabeljauw";
		}
		else if(Application.systemLanguage.ToString() =="Portuguese")
		{
			aktualne="Situação atual";
			lider="O resultado do líder:";
			wynik="Sua pontuação: ";
			niezostal="não foi capturado no tempo especificado \nCONTINUAR TERENING";
			zostal="foi pego \nNÍVEL Aprovado";
			stary="Seu velho RECORD";
			if(zlapRybe=="Okon")zlapRybe="Perch";
			if(zlapRybe=="Bolen")zlapRybe="Asp";
			if(zlapRybe=="Sandacz")zlapRybe="Zander";
			if(zlapRybe=="Sum")zlapRybe="Peixe-gato";
			if(zlapRybe=="Szczupak")zlapRybe="Pike";
			if(zlapRybe=="Dorsz")zlapRybe="Bacalhau";
		}
		else if(Application.systemLanguage.ToString() =="Polish")
		{
		}
		else
		{
			// Any language not matched above falls back to English.
			aktualne="Current Location";
			lider="The result of the leader:";
			wynik="Your score: ";
			niezostal=" has not been caught in the specified time \nCONTINUE TERENING";
			zostal=" was caught \nPassed LEVEL";
			stary="Your old RECORD";
			if(zlapRybe=="Okon")zlapRybe="Perch";
			if(zlapRybe=="Bolen")zlapRybe="Asp";
			if(zlapRybe=="Sandacz")zlapRybe="Zander";
			if(zlapRybe=="Sum")zlapRybe="Catfish";
			if(zlapRybe=="Szczupak")zlapRybe="Pike";
			if(zlapRybe=="Dorsz")zlapRybe="Cod";
		}

		// Above 1600 pixels both blocks run and the second wins. It looks up the name of the font
		// the first block loaded, so the Fonts and Fonts2 folders need matching font names.
		if(Screen.height>800)
		{
			skin1.font=(Font)Resources.Load("Fonts/"+skin1.font.name, typeof(Font));
			skin2.font=(Font)Resources.Load("Fonts/"+skin2.font.name, typeof(Font));
			skin3.font=(Font)Resources.Load("Fonts/"+skin3.font.name, typeof(Font));
		}
		if(Screen.height>1600)
		{
			skin1.font=(Font)Resources.Load("Fonts2/"+skin1.font.name, typeof(Font));
			skin2.font=(Font)Resources.Load("Fonts2/"+skin2.font.name, typeof(Font));
			skin3.font=(Font)Resources.Load("Fonts2/"+skin3.font.name, typeof(Font));
		}
		czekajInfo=true;
		reklama=true;
		guiText.font=skin1.font;
		odliczanie=true;
		// Level number as text, used as the PlayerPrefs key for the best score and in score
		// requests.
		lewel=((bolen)GameObject.Find("Main Camera").GetComponent(typeof(bolen))).lewel.ToString();
	}

	public virtual void OnGUI()
	{
		if(co)
		{
			bolen.zaliczone=co;
			co=false;
		}
		// Shows the server text under a heading picked by whether a player name is set.
		if(!string.IsNullOrEmpty(((HSController)GetComponent(typeof(HSController))).formText) && Uchwyt.czekajSakwa)
		{
			GUI.skin=skin2;
			string pos;
			if(!string.IsNullOrEmpty(Localization.playerName))pos=aktualne;
			else pos=lider;
			// Both position and size come from Screen.width, so the layout scales with screen
			// width only.
			GUI.Label(new Rect(Screen.width/5,Screen.width/3,3*Screen.width/5,Screen.width/16),pos);
			
			GUI.skin=skin3;
			
			GUI.Label(new Rect(Screen.width/5,Screen.width/3,3*Screen.width/5,wysLabela*Screen.width/16),((HSController)GetComponent(typeof(HSController))).formText);
		}

		GUI.skin=skin1;
		if(odliczanie)
		{
			guiText.material.color=Color.green;
			if(odliczanieSekund>0)
			{
				// Remaining time. With odliczanieSekund 60, 45 s after Menu.startTime this gives
				// 15.
				guiTime=odliczanieSekund-(Time.time - Menu.startTime);
				if(guiTime<odliczanieCzerwone)guiText.material.color=Color.red;
				// At expiry the countdown is zeroed; only a passed level, while czekajInfo holds,
				// moves on to the results screen with a fresh start time.
				if(guiTime<0)
				{
					odliczanieSekund=0;
					if(bolen.zaliczone && czekajInfo)
					{
						if (lewelNext==0)Menu.aktualnyLewel++;
						else Menu.aktualnyLewel=lewelNext;
						Menu.startTime = Time.time;
						odliczanie=false;
					}
				}
			}

			else
			{
				// Elapsed time from the unchanged start time. With a 60 s countdown the display
				// runs from 60 up to 120, and past 120 the scores reset and the lowiska scene
				// loads.
				guiTime=Time.time - Menu.startTime;
				if(guiTime>odliczanieTrening)
				{
					bolen.zaliczone=false;
					bolen.scores=0;
					Lowiska.info=true;
					Application.LoadLevel("lowiska");
				}
				if(puchar && czekajInfo)
				{
					if(jednaSyrena)
					{
						// Score posting and the sound start once, on the first frame of the failed
						// screen.
						StartCoroutine(((HSController)GetComponent(typeof(HSController))).postScore("scores",Localization.playerName,lewel,bolen.scores));
						Syrena();
					}
					if(bolen.scores!=0)
					{
						GUI.skin=skin2;
						GUI.Label(new Rect(Screen.width/7,2*Screen.width/3,5*Screen.width/7,Screen.width/16),wynik+System.DateTime.Now.ToString("yyyy-MM-dd"));
						GUI.skin=skin3;
						GUI.Label(new Rect(Screen.width/7,2*Screen.width/3,5*Screen.width/7,2*Screen.width/16),"\n"+bolen.scores.ToString("0.00")+"  "+Localization.playerName);
					}
					GUI.skin=skin3;
					if(GUI.Button(new Rect(0,Screen.width/3,Screen.width,Screen.width/3),new GUIContent("MISSION FAILED\n"+zlapRybe+niezostal,puchar)))
					{
						czekajInfo=false;
						// Only a score above the saved value for this level replaces it.
						if(bolen.scores>PlayerPrefs.GetFloat(lewel))PlayerPrefs.SetFloat(lewel,bolen.scores);
						bolen.scores=0;
						if(Foo.Full==1 && Localization.waluta>0)Foo.inter=true;
					}
				}
			}
			// The cast binds to guiTime before dividing. For 125.37: minutes 2, seconds 5,
			// fraction 37, shown as 02:05:37.
			int minutes = (int) guiTime / 60;
			int seconds = (int) guiTime % 60;
			int fraction = (int) (guiTime * 100) % 100;
			textTime= string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			((GUIText)GetComponent(typeof(GUIText))).text=textTime;
			// _minutes starts at 19 so that the first frame always sets Lisek.Roll, and it is set
			// again every time the displayed minute changes.
			if(_minutes!=minutes)
			{
				Lisek.Roll=true;
				_minutes=minutes;
			}
		}
		else 
		{
			if(jednaSyrena)
			{
				// Requests the last scores for this level once when the results screen opens; the
				// table is shown as soon as formText is filled.
				StartCoroutine(((HSController)GetComponent(typeof(HSController))).getScores("scores","last"+lewel,string.Empty));
				Syrena();
			}
			// With no server text yet, the stored best score is shown, but only when one is saved.
			if(!string.IsNullOrEmpty(((HSController)GetComponent(typeof(HSController))).formText))
			{
				GUI.skin=skin2;
				GUI.Label(new Rect(Screen.width/7,2*Screen.width/3+2*Screen.width/16,5*Screen.width/7,Screen.width/16),"Lp  SCORES  PLAYERS");
				GUI.skin=skin3;
				GUI.Label(new Rect(Screen.width/7,2*Screen.width/3+2*Screen.width/16,5*Screen.width/7,11*Screen.width/16),((HSController)GetComponent(typeof(HSController))).formText);
			}
			else if(PlayerPrefs.GetFloat(lewel)!=0)
			{
				GUI.skin=skin2;
				GUI.Label(new Rect(Screen.width/7,2*Screen.width/3+2*Screen.width/16,5*Screen.width/7,Screen.width/16),stary);
				GUI.skin=skin3;
				GUI.Label(new Rect(Screen.width/7,2*Screen.width/3+2*Screen.width/16,5*Screen.width/7,2*Screen.width/16),"\n"+PlayerPrefs.GetFloat(lewel).ToString("0.00"));
			}
			if(bolen.scores!=0)
			{
				GUI.skin=skin2;
				GUI.Label(new Rect(Screen.width/7,2*Screen.width/3,5*Screen.width/7,Screen.width/16),wynik+System.DateTime.Now.ToString("yyyy-MM-dd"));
				GUI.skin=skin3;
				GUI.Label(new Rect(Screen.width/7,2*Screen.width/3,5*Screen.width/7,2*Screen.width/16),"\n"+bolen.scores.ToString("0.00")+"  "+Localization.playerName);
			}
			GUI.skin=skin3;
			// Without a puchar texture no button is drawn, so the screen cannot be left this way.
			if(puchar && GUI.Button(new Rect(0,Screen.width/3,Screen.width,Screen.width/3),new GUIContent("MISSION COMPLETED\n"+zlapRybe+zostal,puchar)))
			{
				((Sprzet)GameObject.Find("Main Camera").GetComponent(typeof(Sprzet))).Zapisz();
				bolen.zaliczone=false;
				if(bolen.scores>PlayerPrefs.GetFloat(lewel)) PlayerPrefs.SetFloat(lewel,bolen.scores);
				bolen.scores=0;
				Lowiska.info=true;
				// Zeroing the start time before the menu loads keeps the next level's timer from
				// counting from this level's start.
				Menu.startTime = 0;
				DoMenu();
			}
		}
	}
	
	public virtual void Syrena()
	{
		// The flag is cleared even when the clip is not ready, so in that case no sound plays and
		// no retry happens.
		jednaSyrena=false;
		if(!audio.isPlaying && audio.clip.isReadyToPlay)audio.Play();
	}

	public virtual void DoMenu()
	{
		// An interstitial flag is set only in the free version when Localization.waluta is positive,
		// and it is set before the menu loads.
		if(Foo.Full==1 && Localization.waluta>0)Foo.inter=true;
		Application.LoadLevel("Menu");
	}
}
