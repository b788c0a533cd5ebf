/*
 * A Unity main menu draws its screen with the immediate-mode GUI each frame, keeps player progress
 * in PlayerPrefs, and moves to other scenes. Start sets button sizes, loads fonts and the saved
 * game, and starts a download of a remote banner. OnGUI then shows one of three panels: the saved
 * panel, the load/reset panel or the main buttons. Zapisz, Wczytaj and Zeruj write, read and reset
 * the same set of preference keys. wKoszyku builds lure objects from Sprzet.mySprzet into
 * myKoszyk, and Wyswietl draws them. Static fields on Localization, Lowiska, Sprzet and Foo hold
 * the state these methods share.
 */
using System;
using System.Collections;
using UnityEngine;
using Soomla.Store;

[Serializable]
public class Menu : Localization {

 public string version ;
 
 /// <summary>
 /// The current button width and height. They grow each GUI call towards the anim* targets, and
 /// many actions drop them back to half so the growth plays again.
 /// </summary>
 float szerokoscPrzycisku ;
 float wysokoscPrzycisku ;
 bool misja;
 string text;
	
 public Texture glosnik;
 public Texture texKosz;
 
 /// <summary>
 /// Slots filled by wKoszyku, two array entries per slot. The first half of the slots is drawn in
 /// one column and the second half in another.
 /// </summary>
 public GameObject[] myKoszyk ;
 /// <summary>
 /// Only its Length is read, to space the lure rows in Wyswietl.
 /// </summary>
 public GameObject[] myPrzynety ;
 
 UnityScript.Lang.Array newArray ;
 
 public Texture textura ;
 public Texture aTexture ;
 public Texture aTextureM0;
 public Texture aTextureM1;
 public Texture aTextureM2;
 public Texture FATexture;
 public Texture pojedynekT;
 public Texture facebook ;
 public Texture youtube ;
 public Texture home ;
 public Texture twetter ;
 
 
 [NonSerialized]
 public static float startTime=0;
 
 /// <summary>
 /// Escape handling: wyjscie is armed by the first press and cleared by Czekaj after five seconds,
 /// and klatkaWyjscia records the frame of that press.
 /// </summary>
 bool mig = true ;
 
 [NonSerialized]
 public static int aktualnyLewel=2 ;
 
 bool zapisanoF ;
 bool wczytanoF ;
 
 public GUISkin skinMenu ;
 public GUISkin skinNapis ;
 public GUISkin skinBezRamek ;
 
 string playerN=String.Empty;
 string przeciwnikN=String.Empty;
 /// <summary>
 /// The flashing threshold compared against Time.time % 2. Once it is set to 2 the remainder never
 /// exceeds it, so the flashing prompt stays hidden.
 /// </summary>
 float migi=0.3f;
 
 bool wyjscie = false;
 int klatkaWyjscia;
 
 public Texture gwiazdka;
 
 float animWysPrzycisku;
 float animSzerPrzycisku;
 
 public virtual void Awake(){
 	}
 
 	public override void Start() {
   base.Start();
 	// Target sizes are a thirteenth of the height and half of the width. The live sizes start at
 	// half of these so the first frames animate them upward.
 	animWysPrzycisku = Screen.height / 13f ;
 	animSzerPrzycisku = Screen.width / 2f ;
   
   wysokoscPrzycisku = animWysPrzycisku / 2 ;
   szerokoscPrzycisku = animSzerPrzycisku / 2;
    
   
   // The current font names are looked up in a higher-resolution folder. A screen over 1600 tall
   // runs both blocks, and the second lookup uses the name of the font the first one loaded.
   if (Screen.height > 800) {
   skinNapis.font = ((Font)Resources.Load(("Fonts/" + skinNapis.font.name), typeof(Font)));
   skinMenu.font = ((Font)Resources.Load(("Fonts/" + skinMenu.font.name), typeof(Font)));
   }
   if (Screen.height > 1600) {
   skinNapis.font = ((Font)Resources.Load(("Fonts2/" + skinNapis.font.name), typeof(Font)));
   skinMenu.font = ((Font)Resources.Load(("Fonts2/" + skinMenu.font.name), typeof(Font)));
   }
   
  // graj equals cont once a game was continued or loaded, so the saved game is read only when that
  // has not happened.
  if (Localization.graj != Localization.cont)
   Wczytaj();
  
  if (Localization.waluta == 0)
    
    Localization.waluta = PlayerPrefs.GetFloat("waluta") ;
    
  
    if (String.IsNullOrEmpty(Localization.playerName)) {
    	
    	Localization.playerName = PlayerPrefs.GetString("playerName");
    	if (!String.IsNullOrEmpty(SystemInfo.deviceName)&&String.IsNullOrEmpty(Localization.playerName))playerN = SystemInfo.deviceName;
    	}
    	
    	// Each flag is checked in rising order and only raises the level, so the highest true flag
    	// wins. For example, with Boszkowo and Ebro set and level 2, the level goes to 4 and then
    	// 7, and kupione ends at 100.
    	if (!Foo.wyzerowana) {
    		if (Foo.Boszkowo&&Lowiska.dostepnyLewel<4)
    		{
    			Lowiska.dostepnyLewel = 4 ;
    			Localization.kupione = 25 ;
    		}
    		if (Foo.Sola&&Lowiska.dostepnyLewel<5)
    		{
    			Lowiska.dostepnyLewel = 5 ;
    			Localization.kupione = 50 ;
    		}
    		if (Foo.Ebro&&Lowiska.dostepnyLewel<7)
    		{
    			Lowiska.dostepnyLewel = 7 ;
    			Localization.kupione = 100 ;
    		}
    		if (Foo.Baltyk&&Lowiska.dostepnyLewel<9)
    		{
    			Lowiska.dostepnyLewel = 9 ;
    			Localization.kupione = 200 ;
    		}
    	}
    	if (Foo.Full>1)
    	Localization.FreeLabel = "FULL";
  
   // The unlocked level is never left below the current one, which defaults to 2.
   if (Lowiska.dostepnyLewel < aktualnyLewel) Lowiska.dostepnyLewel = aktualnyLewel ;
  
  // The banner is fetched only once a player name exists.
  if (!String.IsNullOrEmpty(Localization.playerName))
 
  StartCoroutine(WczytajText());
  
  // The mute flag wins. Otherwise music is started at full volume only if it is not already
  // playing.
  if (Localization.MuteFlag!=0)
  Foo.muza.Stop();
  else
  if (!Foo.muza.audio.isPlaying){
  Foo.muza.Play();
  Foo.muza.volume = 1;}
  
  }
  
  public virtual void OnGUI() {
  
  GUI.skin = skinMenu ;
  
  
  // Growth per call is add 1 then scale by 1.01. For a height of 1300 the target is 100 and the
  // start is 50, so the next value is 51 × 1.01 = 51.51, and the value snaps to 100 once it
  // reaches it.
  if (szerokoscPrzycisku<animSzerPrzycisku) {
  szerokoscPrzycisku += 1 ;
  szerokoscPrzycisku *= 1.01f;}
  else
  szerokoscPrzycisku = animSzerPrzycisku;
  
  if (wysokoscPrzycisku<animWysPrzycisku) {
  wysokoscPrzycisku += 1 ;
  wysokoscPrzycisku *= 1.01f;}
  else
  wysokoscPrzycisku = animWysPrzycisku;
  
// Without a background texture nothing at all is drawn this frame, escape handling included.
if (!aTexture) return;

GUI.DrawTexture(new Rect(0, 0,Screen.width,Screen.height), aTexture, ScaleMode.StretchToFill, true,0);



GUI.Label (new Rect(2*Screen.width/3, Screen.height - wysokoscPrzycisku, 2*Screen.width/3 ,wysokoscPrzycisku), ""+Localization.FreeLabel+"\n"+version);


  // Four icon buttons are stacked upward from the bottom in the right third of the screen, each
  // one button height above the last.
  if (GUI.Button(new Rect(2*Screen.width/3, Screen.height - 2 * wysokoscPrzycisku  ,wysokoscPrzycisku, wysokoscPrzycisku),youtube)) {
  Application.OpenURL("https://www.youtube.com/playlist?list=PLAYLIST_ID");}

  if (GUI.Button(new Rect(2*Screen.width/3, Screen.height - 3 * wysokoscPrzycisku  ,wysokoscPrzycisku, wysokoscPrzycisku), facebook)) {
  Application.OpenURL("https://www.facebook.com/ExampleGameStudio");}

  if (GUI.Button(new Rect(2*Screen.width/3, Screen.height - 4 * wysokoscPrzycisku  ,wysokoscPrzycisku, wysokoscPrzycisku), home)) {
  Application.OpenURL("http://studio.example/games/index.php/fishing-asp");}

  if (GUI.Button(new Rect(2*Screen.width/3, Screen.height - 5 * wysokoscPrzycisku  ,wysokoscPrzycisku, wysokoscPrzycisku), twetter)) {
  Application.OpenURL("https://twitter.com/ExampleGameStudio");}

// A name of "<unknown>" is treated like no name, and Zeruj sets the text field to that value.
if (String.IsNullOrEmpty(Localization.playerName)||Localization.playerName=="<unknown>") {
	GUI.skin = skinNapis;
	if (Time.time % 2 > migi)
	GUI.Label(new Rect(10, 0, Screen.width - 20, wysokoscPrzycisku/2+2), Localization.NamePrompt);
	playerN=GUI.TextField(new Rect(10, 2+wysokoscPrzycisku/2, Screen.width - 20, wysokoscPrzycisku/2+3), playerN, 20);
	GUI.skin = skinMenu;
	// The OK button needs a typed name that is not the placeholder, and it is shown only while the
	// time in each two-second cycle is past 0.3 seconds.
	if (playerN!="<unknown>")
	if (!String.IsNullOrEmpty(playerN))
	if (Time.time % 2 > 0.3f) {
	migi = 2;
if (GUI.Button (new Rect(10+szerokoscPrzycisku+wysokoscPrzycisku*2, 5 + wysokoscPrzycisku, wysokoscPrzycisku, wysokoscPrzycisku),"OK")) {
Localization.playerName = playerN ;
// Only the player name is stored to preferences here. The opponent name below is kept only in
// memory.
PlayerPrefs.SetString ("playerName", Localization.playerName);
wysokoscPrzycisku = animWysPrzycisku / 2 ;
szerokoscPrzycisku = animSzerPrzycisku / 2;
}
}
} else {
 if (!Localization.pojedynek) GUI.Label (new Rect(10, 5, Screen.width - 20, wysokoscPrzycisku), new GUIContent(Localization.witaj+Localization.playerName, FlagTexture));
}

// This is the duel variant of the name prompt. It appears only after the duel button set
// pojedynek.
if (String.IsNullOrEmpty(Localization.przeciwnikName)&&Localization.pojedynek){
	GUI.skin = skinNapis;
	if (Time.time % 2 > migi)
	GUI.Label(new Rect(10, 0, Screen.width - 20, wysokoscPrzycisku/2+2), Localization.OpponentNickPrompt);
	przeciwnikN=GUI.TextField(new Rect(10, 2+wysokoscPrzycisku/2, Screen.width - 20, wysokoscPrzycisku/2+3), przeciwnikN, 20);
	GUI.skin = skinMenu;
	if (przeciwnikN!="<unknown>")
	if (!String.IsNullOrEmpty(przeciwnikN))
	if (Time.time % 2 > 0.3f) {
	migi = 2;
if (GUI.Button (new Rect(10+szerokoscPrzycisku+wysokoscPrzycisku*2, 5 + wysokoscPrzycisku, wysokoscPrzycisku, wysokoscPrzycisku),"OK")) {
Localization.przeciwnikName = przeciwnikN ;
wysokoscPrzycisku = animWysPrzycisku / 2 ;
szerokoscPrzycisku = animSzerPrzycisku / 2;
}
}
}else {
 if (Localization.pojedynek) GUI.Label (new Rect(10, 5, Screen.width - 20, wysokoscPrzycisku), ""+Localization.Pojedynek+": "+Localization.playerName+" -vs- "+Localization.przeciwnikName);
}

if (zapisanoF) {
    GUI.Box (new Rect(10, Screen.height / 2 + wysokoscPrzycisku , szerokoscPrzycisku - 10, 4*wysokoscPrzycisku), Localization.zapisano);
    
     // A first press arms wyjscie and a second press quits. Czekaj is restarted on every press, so
     // the arming lapses five seconds after the latest press.
     if (GUI.Button (new Rect(10, Screen.height / 2 + wysokoscPrzycisku * 4, szerokoscPrzycisku - 10, wysokoscPrzycisku),Localization.QuitLabel)) {
     if (wyjscie) {
     StartCoroutine(Koniec());
     wyjscie = false;
     } else
     wyjscie = true;
     StartCoroutine(Czekaj());
     }
     
     if (GUI.Button (new Rect(10, Screen.height / 2 + wysokoscPrzycisku * 3, szerokoscPrzycisku - 10, wysokoscPrzycisku),Localization.BackLabel)) {
	
	 zapisanoF = false ;
	
	
	wysokoscPrzycisku = animWysPrzycisku / 2 ;
    szerokoscPrzycisku = animSzerPrzycisku / 2;
    
     }
     Wyswietl() ;
	} else if (wczytanoF)
	{
     Wyswietl() ;
	GUI.Box (new Rect(10, Screen.height / 2 + wysokoscPrzycisku , szerokoscPrzycisku - 10, 4*wysokoscPrzycisku), Localization.LoadOrResetText);

     // Loading reads the preferences, then Zamroz rebuilds the basket and leaves for the
     // fishing-spot scene after three seconds.
     if (GUI.Button (new Rect(10, Screen.height / 2 + wysokoscPrzycisku * 3, szerokoscPrzycisku - 10, wysokoscPrzycisku),Localization.LoadLabel)) {
     Wczytaj();
     StartCoroutine(Zamroz(3));
     }
     
     if (GUI.Button (new Rect(10, Screen.height / 2 + wysokoscPrzycisku * 4, szerokoscPrzycisku - 10, wysokoscPrzycisku),Localization.ResetLabel)) StartCoroutine(Zeruj());
     }   else {
     
     GUI.skin = skinMenu;
     
     // The banner appears only after WczytajText filled text. A click buys the store item when the
     // text equals that exact call string, opens the text when it is an http or https link, and
     // does nothing otherwise.
     if (!String.IsNullOrEmpty(text))
     if (GUI.Button (new Rect (0,0, Screen.width, wysokoscPrzycisku+5),textura)) {
     if (text=="StoreInventory.BuyItem( PhyreAssets.FULL.ItemId )")
     StoreInventory.BuyItem(PhyreAssets.FULL.ItemId);
     else if (IsWebLink(text))
     Application.OpenURL(text);
     }
     
     // misja is set by the play button, so the scene change happens on the GUI call after the
     // click. A nonzero startTime sends the player to the scene with index aktualnyLewel;
     // otherwise the fishing-spot list opens with its info flag set.
     if (misja) {
    
     if (startTime!=0)
     Application.LoadLevel(aktualnyLewel);
     else {
     
     if ((String.IsNullOrEmpty(Localization.playerName))&& Foo.wyzerowana) {
    	
    	Localization.playerName = PlayerPrefs.GetString("playerName");
    	if (!String.IsNullOrEmpty(SystemInfo.deviceName)&&String.IsNullOrEmpty(Localization.playerName))playerN = SystemInfo.deviceName;
    	}
     
     Lowiska.info = true;
     Application.LoadLevel("lowiska");
     
     }
     misja = false ;
     }
     
     GUI.Box (new Rect(10, 5 + wysokoscPrzycisku * 4,szerokoscPrzycisku, Screen.height-wysokoscPrzycisku*4-10), Localization.trofea);
     if (GUI.Button (new Rect(10, 5 + wysokoscPrzycisku,szerokoscPrzycisku, wysokoscPrzycisku),Localization.graj)) {
     misja = true;
     Localization.graj = Localization.cont ;}
     
     // This button shows only while Foo.videoR is set. A press saves the game and swaps videoR for
     // video, so it appears once per setting of that flag.
     if (Foo.videoR)
     if (GUI.Button (new Rect(10, 5 + wysokoscPrzycisku*2,szerokoscPrzycisku, wysokoscPrzycisku),new GUIContent(Localization.wiecej, FATexture))) {
     StartCoroutine(Zapisz());
     Foo.videoR = false ;
     Foo.video = true ;}

     // This opens the load/reset panel and rebuilds the basket so Wyswietl has lures to draw.
     if (GUI.Button (new Rect(10, 5 + wysokoscPrzycisku*3,szerokoscPrzycisku, wysokoscPrzycisku),Localization.LoadLabel)) {
    	wczytanoF = true ;
    	wKoszyku();
     }

     if (GUI.Button (new Rect(10, 30 + wysokoscPrzycisku * 4, szerokoscPrzycisku, wysokoscPrzycisku*2),new GUIContent(Localization.sklep, aTextureM0))) Application.LoadLevel("sklep");

     if (GUI.Button (new Rect(10, 30 + wysokoscPrzycisku * 6, szerokoscPrzycisku, wysokoscPrzycisku*2),new GUIContent(Localization.lowiska, aTextureM1))) {
     if ((String.IsNullOrEmpty(Localization.playerName))&& Foo.wyzerowana) {
    	
    	Localization.playerName = PlayerPrefs.GetString("playerName");
    	if (!String.IsNullOrEmpty(SystemInfo.deviceName)&&String.IsNullOrEmpty(Localization.playerName))playerN = SystemInfo.deviceName;
    	}
     Application.LoadLevel("lowiska");}

     if (GUI.Button (new Rect(10, 30 + wysokoscPrzycisku * 8, szerokoscPrzycisku, wysokoscPrzycisku*2),new GUIContent(Localization.ryby, aTextureM2))) Application.LoadLevel("ryby");
     
     if (!String.IsNullOrEmpty(Localization.playerName))
     if (GUI.Button (new Rect(10, 30 + wysokoscPrzycisku *10,szerokoscPrzycisku, wysokoscPrzycisku),new GUIContent(Localization.Pojedynek, pojedynekT))) {
     Localization.pojedynek = true;
     // The opponent prompt flashes again even when a name was typed in this menu.
     migi = 0.3f;
     textura=null;
     text = null;
     }
    
     // The save runs as a coroutine that writes after one second, while the saved panel and the
     // rebuilt basket appear at once.
     if (GUI.Button (new Rect(10, Screen.height - wysokoscPrzycisku - 5,szerokoscPrzycisku, wysokoscPrzycisku),Localization.SaveLabel)) {
     StartCoroutine(Zapisz());
     wKoszyku() ;
     zapisanoF = true;}
     
     // A muted state is shown by drawing the speaker at half alpha. Alpha is restored right after
     // so later controls stay opaque.
     if (Localization.MuteFlag!=0) GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.5f); else GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
     if (GUI.Button (new Rect(10 +szerokoscPrzycisku+wysokoscPrzycisku, 5 + wysokoscPrzycisku,wysokoscPrzycisku, wysokoscPrzycisku),glosnik)) {
     // The toggle follows whether music is actually playing, not the stored flag. Only the mute
     // flag is persisted.
     if (Foo.muza.audio.isPlaying) {
     Foo.muza.Stop() ;
     Localization.MuteFlag = 1;}
     else {
     Foo.muza.Play() ;
     Localization.MuteFlag = 0;
     }
     ZapiszOpcje() ;
     }
     GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
     }
     
     
 // The first escape press shows the repeat prompt and starts the five-second window.
 if (Input.GetKeyDown("escape")&&!wyjscie) {
  wyjscie = true;
  klatkaWyjscia = Time.frameCount;
  StartCoroutine(Czekaj());
  }
 	
 	if (wyjscie) {
 	GUI.skin = skinNapis;
 	GUI.Label(new Rect(0, Screen.height - wysokoscPrzycisku, Screen.width, wysokoscPrzycisku),Localization.powtorz);
 	// The press that armed wyjscie is still down in this frame, so only a later one quits.
 	if (Input.GetKeyDown("escape") && Time.frameCount != klatkaWyjscia)
 	StartCoroutine (Koniec());
 	}
     
 
 
  // One star is drawn per threshold passed: above 2 through above 7, then above 9, stacked
  // downward in square cells a tenth of the width. For example, level 5 passes 2, 3 and 4, so
  // three stars are drawn in rows 0 to 2.
  if (Lowiska.dostepnyLewel>2) {
  Rect stripRect = new Rect(Screen.width - Screen.width/10, 0, Screen.width/10,Screen.width/10 );
  GUI.DrawTexture(stripRect, gwiazdka);
  }
  if (Lowiska.dostepnyLewel>3) {
  Rect stripRect = new Rect(Screen.width - Screen.width/10, Screen.width/10, Screen.width/10,Screen.width/10 );
  GUI.DrawTexture(stripRect, gwiazdka);
  }
  if (Lowiska.dostepnyLewel>4) {
  Rect stripRect = new Rect(Screen.width - Screen.width/10, 2*Screen.width/10, Screen.width/10,Screen.width/10 );
  GUI.DrawTexture(stripRect, gwiazdka);
  }
  if (Lowiska.dostepnyLewel>5) {
  Rect stripRect = new Rect(Screen.width - Screen.width/10, 3*Screen.width/10, Screen.width/10,Screen.width/10 );
  GUI.DrawTexture(stripRect, gwiazdka);
  }
  if (Lowiska.dostepnyLewel>6) {
  Rect stripRect = new Rect(Screen.width - Screen.width/10, 4*Screen.width/10, Screen.width/10,Screen.width/10 );
  GUI.DrawTexture(stripRect, gwiazdka);
  }
  if (Lowiska.dostepnyLewel>7) {
  Rect stripRect = new Rect(Screen.width - Screen.width/10, 5*Screen.width/10, Screen.width/10,Screen.width/10 );
  GUI.DrawTexture(stripRect, gwiazdka);
  }
  if (Lowiska.dostepnyLewel>9) {
  Rect stripRect = new Rect(Screen.width - Screen.width/10, 6*Screen.width/10, Screen.width/10,Screen.width/10 );
  GUI.DrawTexture(stripRect, gwiazdka);
  }
  }
  
 

/// <summary>
/// Both requests start before either is awaited. The image is awaited first, then the text, and
/// both fields are set only after both finish. A full-version flag picks the other pair of
/// resources.
/// </summary>
public virtual IEnumerator WczytajText() {

string url = "http://studio.example/fishingASP.txt", urlt = "http://studio.example/fishingASP.png" ;
     	

if (Foo.Full>1) {
	    url = "http://studio.example/fishingFULL.txt" ;
	    urlt = "http://studio.example/fishingFULL.png" ;
     	}
 
 WWW www = new WWW(url);
 WWW wwwt = new WWW(urlt);
	   
 yield return wwwt ;
 yield return www ;
	   
 textura = wwwt.texture ;
 text = www.text;

}

/// <summary>
/// The string is trimmed and must parse as an absolute URI whose scheme is http or https.
/// </summary>
private static bool IsWebLink(string s) {
	Uri uri;
	return Uri.TryCreate(s.Trim(), UriKind.Absolute, out uri)
		&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
}

/// <summary>
/// This resets the buttons to half size so their growth replays, then clears the escape arming
/// after five seconds.
/// </summary>
public virtual IEnumerator Czekaj() {

wysokoscPrzycisku = animWysPrzycisku / 2 ;
szerokoscPrzycisku = animSzerPrzycisku / 2;

yield return new WaitForSeconds(5);

wyjscie = false;
}

/// <summary>
/// A non-empty saved equipment string marks an existing save. Without one the game is reset instead
/// of loaded.
/// </summary>
public virtual void Wczytaj() {
 


    if (PlayerPrefs.GetString("mySprzet") != String.Empty) {
    
	Sprzet.mySprzet = PlayerPrefs.GetString("mySprzet");
	Localization.myRyby = PlayerPrefs.GetString("myRyby");
	Localization.waluta = PlayerPrefs.GetFloat("waluta") ;
	Localization.waga = PlayerPrefs.GetFloat("waga") ;
	Localization.HookValue = PlayerPrefs.GetFloat("zaczep") ;
	Localization.MuteFlag = PlayerPrefs.GetInt("wycisz") ;
	// Levels default to 0 when absent, and the current level is then raised to at least 2.
	aktualnyLewel = PlayerPrefs.GetInt("aktualnyLewel", 0);
	Lowiska.dostepnyLewel = PlayerPrefs.GetInt("dostepnyLewel", 0);
	if (aktualnyLewel < 2)
	aktualnyLewel = 2;
	Localization.kupione = PlayerPrefs.GetFloat("kupione", 0);
	
	// This marks the game as continued, so Start will not read the save again.
	Localization.graj = Localization.cont ;
	
	if (PlayerPrefs.GetString("marka") != String.Empty) {
	
	// The instance name gets Unity's clone suffix, so the name is cut at the first "(" to keep the
	// resource name.
	Localization.Marka = (Texture)Instantiate(Resources.Load("Marki/" + PlayerPrefs.GetString("marka")));
	
	int i = Localization.Marka.name.IndexOf("(");
	Localization.Marka.name = Localization.Marka.name.Substring ( 0 , i ); 
	
	}
	
	}
    
    else
    StartCoroutine(Zeruj());
	

}

/// <summary>
/// The activity indicator is shown while the write is delayed by one second. The unlocked level is
/// raised to the current one before both are stored.
/// </summary>
public virtual IEnumerator Zapisz() {
	Handheld.StartActivityIndicator ();
	yield return new WaitForSeconds(1);
		
	PlayerPrefs.SetString("mySprzet", Sprzet.mySprzet);
	PlayerPrefs.SetString("myRyby", Localization.myRyby);
	PlayerPrefs.SetFloat("waluta", Localization.waluta);
	PlayerPrefs.SetFloat("waga", Localization.waga);
	PlayerPrefs.SetFloat("zaczep", Localization.HookValue);
	PlayerPrefs.SetFloat("kupione", Localization.kupione);
	if (Lowiska.dostepnyLewel < aktualnyLewel)
	Lowiska.dostepnyLewel = aktualnyLewel ;
	PlayerPrefs.SetInt("aktualnyLewel", aktualnyLewel);
	PlayerPrefs.SetInt("dostepnyLewel", Lowiska.dostepnyLewel);
	Handheld.StopActivityIndicator();
}

public virtual void ZapiszOpcje() {
	
	PlayerPrefs.SetInt("wycisz", Localization.MuteFlag);
}

/// <summary>
/// The default equipment, catch, money, weight and levels are restored and the banner is cleared. A
/// save and basket rebuild then start, and the load panel closes after three seconds. The save
/// itself runs after one second, so the defaults are written inside that wait.
/// </summary>
public virtual IEnumerator Zeruj() {
	Handheld.StartActivityIndicator ();
	Sprzet.mySprzet = "Twister,0.07,Twister,0.1,Twister,0.12 ";
	Localization.myRyby = "1,Okon,18,Storm Salmo Rover,0.05,POLAND rz.Odra";
	Localization.waluta = 0 ;
	Localization.waga = 0 ;
	Localization.HookValue = 5 ;
	Localization.kupione = 0;
	aktualnyLewel = 2;
	Lowiska.dostepnyLewel = 0;
	// With the name emptied and the text field set to the placeholder, OnGUI shows the name prompt
	// again.
	Localization.playerName = String.Empty;
	playerN = "<unknown>";
	
	textura = null;
	text = null;
	Foo.wyzerowana = true;
	StartCoroutine(Zapisz());
	wKoszyku() ;
	
	yield return new WaitForSeconds(3);
	
	wczytanoF = false ;
	Handheld.StopActivityIndicator();
	

}

/// <summary>
/// This shows the activity indicator for three seconds, then quits the application.
/// </summary>
public virtual IEnumerator Koniec() {

Handheld.StartActivityIndicator();
yield return new WaitForSeconds(3);
Application.Quit();
}

/// <summary>
/// This draws the basket image, the brand texture if one is loaded, and the lures, followed by the
/// stat labels beside them.
/// </summary>
public virtual void Wyswietl() {

	GUI.skin = skinBezRamek ;

	Rect kosz = new Rect(10,wysokoscPrzycisku, Screen.width/2, Screen.width / 2);
	GUI.Button(kosz,texKosz);
	
	if (Localization.Marka)
	GUI.DrawTexture (new Rect(10+Screen.width / 10,wysokoscPrzycisku+Screen.width/4,Screen.width/5,Screen.height / 40),Localization.Marka);

		for (int i = 0; i < myKoszyk.Length; i++ ) { // wyświetlenie przynęt w koszyku
	if (myKoszyk[i])
	{
		int j;
		int offsetX;
		// With six slots, slots 0 to 2 go in the left column at x = 10 and slots 3 to 5 in a
		// column a quarter width further right, each in rows j = 0 to 2. A heavier lure is drawn
		// wider by its mass times 100 pixels.
		if (i < myKoszyk.Length/2) {
			j = i;
			offsetX = Screen.width / 2 ;
		}		
		else {
			j = i - myKoszyk.Length/2;
			offsetX = Screen.width / 2 / 2 ;
		}
	 Rect recPrzynety = new Rect(10+Screen.width/2-offsetX, wysokoscPrzycisku + j * (Screen.height-Screen.width/2)/(myPrzynety.Length+1)/2, Screen.width/2/3 + (myKoszyk[i].GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz *100, Screen.width/2/(myPrzynety.Length+1));
	 // The lure image is taken from the main texture of its renderer's material.
	 var strip = myKoszyk[ i ].renderer.material.GetTexture( "_MainTex" );
     GUI.DrawTexture(recPrzynety, strip);
     }

     }

GUI.skin = skinMenu ;
// The shown level is aktualnyLewel minus one, so the starting level 2 displays as 1.
GUI.Label (new Rect(20+ Screen.width/2, wysokoscPrzycisku, Screen.width/2 ,wysokoscPrzycisku), "Level \t" + (aktualnyLewel-1)); // aktualny lewel
GUI.Label (new Rect(20+ Screen.width/2, 2*wysokoscPrzycisku, Screen.width/2 ,wysokoscPrzycisku), "Scores \t"+Localization.waga.ToString ("0.00")); // waga ryb
GUI.Label (new Rect(20+ Screen.width/2, 3*wysokoscPrzycisku, Screen.width/2 ,wysokoscPrzycisku), "Lb \t"+Localization.HookValue.ToString ("0.0"));
GUI.Label (new Rect(20+ Screen.width/2, 4*wysokoscPrzycisku, Screen.width/2 ,wysokoscPrzycisku), "$ FA \t"+Localization.waluta.ToString ("0.00")); // waluta

}

/// <summary>
/// The buttons are reset to half size, the old lures are destroyed, and Sprzet.mySprzet is rebuilt
/// into lure objects.
/// </summary>
public virtual void wKoszyku() {
	wysokoscPrzycisku = animWysPrzycisku / 2 ;
	szerokoscPrzycisku = animSzerPrzycisku / 2;
    
    // The lures of an earlier rebuild go first, so a shorter list leaves no stale slots.
    for (int i=0;i<myKoszyk.Length;i++) if (myKoszyk[i]) Destroy(myKoszyk[i]);
    if (Sprzet.mySprzet != null) {
    	
    newArray = unpack(Sprzet.mySprzet, ",");
  
    // Entries are read as name,mass pairs, with i advanced twice per pass so the slot is i/2. Six
    // entries give i = 1, 3 and 5, which fill slots 0, 1 and 2. An odd trailing name is skipped,
    // and the number of pairs must fit myKoszyk.
    for (int i=0;i<newArray.length-1;i++) {
    
    	GameObject pusta = (GameObject)Instantiate(Resources.Load("Przynety/" + newArray[i]));
    	pusta.name = (string)newArray[i] ;
    	i++;
    	( pusta.GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz = float.Parse((string)newArray[i], System.Globalization.CultureInfo.InvariantCulture);
     	myKoszyk[i/2] = pusta;
    	}
    

   }

}

/// <summary>
/// The split goes through Regex.Split, so the delimiter is read as a regular expression pattern.
/// </summary>
public virtual UnityScript.Lang.Array unpack(string str, string delimiter) {
  return new UnityScript.Lang.Array((IEnumerable)System.Text.RegularExpressions.Regex.Split (str, delimiter));
}
 
 /// <summary>
 /// The basket is rebuilt first, then the method waits t seconds under the activity indicator
 /// before opening the fishing-spot scene with its info flag set.
 /// </summary>
 public virtual IEnumerator Zamroz(int t) {
 	wKoszyku();
 	Handheld.StartActivityIndicator();
 	yield return new WaitForSeconds(t);
 	Lowiska.info = true;
 	Application.LoadLevel("lowiska");
 	wczytanoF = false ;
 	Handheld.StopActivityIndicator();
 }
}
