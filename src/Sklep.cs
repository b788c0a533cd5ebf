/*
 * Runs a shop screen drawn entirely with immediate-mode GUI in OnGUI. Two flags, flagaGUIsklep and
 * wyborMarki, together with the selected object wybor, pick the view: bait list, bait detail, kit
 * upgrade, brand list or paid-product list. Start localizes the static labels, rebuilds the basket
 * from the comma-separated Sprzet.mySprzet through wKoszyku, and instantiates the bait and brand
 * assets. Purchases take money from Localization.waluta, and Dokup fills the first empty basket
 * slot. Zapisz serializes the basket back into Sprzet.mySprzet and PlayerPrefs, then loads the
 * Menu scene.
 */
using System.Text.RegularExpressions;
using System;
using UnityEngine;

[Serializable]
public class Sklep : MonoBehaviour {
	public Texture door;
	/// <summary>
	/// Horizontal reveal offset; the door texture is drawn from x = open, so growing it to
	/// Screen.width slides the door off to the right.
	/// </summary>
	private float open=0;
	/// <summary>
	/// Vertical reveal offset; list rows are placed at i*dol/(n+1), so rows slide down into place
	/// as dol grows to Screen.height.
	/// </summary>
	private float dol=0;
		
	/// <summary>
	/// zoom scales the brand badge and zoomp the newest basket item; they are set to 3 and 2 on
	/// purchase and decay by 0.01 per frame back to 1.
	/// </summary>
	float zoom = 1;
	float zoomp = 1;
	/// <summary>
	/// Per-item scale used while drawing the basket: 1 for older items, zoomp for the last filled
	/// slot.
	/// </summary>
	float zom = 1;
	int ostatniaprzyneta;
	
	/// <summary>
	/// Set true whenever the shop list view is shown and false in detail views, so the basket drawn
	/// at the top of OnGUI follows the previous frame's view.
	/// </summary>
	private bool plecak=false;
	
	public bool flagaGUIsklep=true;
	public Texture tlo;
	public Texture texKosz;
	public Texture sakiewka;
	public Texture texZestaw;
	public Texture cofnijTex;
	public Texture tapjoy;
	public Texture gwiazda;
	public Texture visa1;
	public Texture visa2;
	public Texture marki;
	
	/// <summary>
	/// Polish defaults, replaced in Start by the system language.
	/// </summary>
	public static string ulepsz = "ULEPSZ GRĘ";
	public static string zyskaj = "\nzyskaj przewagę";
	public static string ulepszenie = "Ulepszenie zestawu";

	
	public GameObject uchwyt;
	public GameObject[] myPrzynety;
	public GameObject[] myKoszyk;
	public Texture[] myProdukty;
	
	public Texture2D[] Marki;
	
	bool wyborMarki;
		
	float cena;
	
	/// <summary>
	/// Shared slider value: bait mass in the bait detail view, hook value in the kit view.
	/// </summary>
	float masa = 0.1f;

	/// <summary>
	/// Derived each Update from masa; scales the preview button and the displayed length.
	/// </summary>
	float rozmiar;
	
	AudioClip kasa;
	
	public GUISkin skin1;
	public GUISkin skin2;
	public GUISkin skin3;
	public GUISkin skin4;
	public GUISkin skin5;
	public GUISkin skinBolen;
	public GUISkin skinOkon;
	public GUISkin skinSandacz;
	public GUISkin skinSum;
	public GUISkin skinSzczupak;
	
	/// <summary>
	/// View selector inside the shop: null shows the bait list, uchwyt shows the kit upgrade, any
	/// other object shows that bait's detail.
	/// </summary>
	GameObject wybor;
	
	UnityScript.Lang.Array newArray;
	
	string text;
	
	/// <summary>
	/// Language is chosen by the enum name; the Russian branch leaves ulepszenie at its current
	/// value.
	/// </summary>
	public void Start() {
		if(Application.systemLanguage.ToString()=="Russian"){
			ulepsz="Повышение ИГРУ";
			zyskaj="\nполучить преимущество";
		}else if(Application.systemLanguage.ToString() == "German"){
			ulepsz="Verbessern SPIEL";
			zyskaj="\neinen Vorteil";
			ulepszenie = "Kit-Upgrade";
		}else if(Application.systemLanguage.ToString() == "French"){
			ulepsz="Améliorer JEU";
			zyskaj="\nobtenir un avantage";
			ulepszenie = "Mise à niveau du kit";
		}else if(Application.systemLanguage.ToString() == "Spanish"){
			ulepsz="Mejorar JUEGO";
			zyskaj="\nobtener una ventaja";
			ulepszenie = "Kit de actualización";
		}else if(Application.systemLanguage.ToString() == "Italian"){
			ulepsz="Migliora GAME";
			zyskaj="\nottenere un vantaggio";
			ulepszenie = "Aggiornamento del kit";
		}else if(Application.systemLanguage.ToString() == "Dutch"){
			ulepsz="Verbeter GAME";
			zyskaj="\nkrijgen een voordeel";
			ulepszenie = "Kit-upgrade";
		}else if(Application.systemLanguage.ToString() == "Portuguese"){
			ulepsz="Melhorar GAME";
			zyskaj="\nganhar uma vantagem";
			ulepszenie = "Atualização do kit";
		}else if(Application.systemLanguage.ToString() == "Polish"){
			ulepsz="ULEPSZ GRĘ";
			zyskaj="\nzyskaj przewagę";
			ulepszenie = "Ulepszenie zestawu";
		}
		else{
			ulepsz="ENHANCE GAME";
			zyskaj="\ngain an advantage";
			ulepszenie = "Kit upgrade";
		}
		
		
		// Restores the saved basket before the bait assets are loaded, so myKoszyk is filled from
		// Sprzet.mySprzet first.
		wKoszyku();
		
		kasa = (AudioClip) Resources.Load("kasa",typeof(AudioClip));
		UnityEngine.Object[] props = Resources.LoadAll("Przynety");
		GameObject myGameObject;
		
		// myPrzynety must have at least as many slots as there are assets under Przynety, or the
		// assignment throws.
		for ( int i = 0; i < props.Length; i++)
		{
			myGameObject = (GameObject) (Instantiate(props[i]));
			int nr = myGameObject.name.IndexOf("(");
			// Unity names instantiated objects with a "(Clone)" suffix; cutting at the first "("
			// leaves the asset name, which WczytajText and Dokup later use as a file and resource
			// name.
			myGameObject.name = myGameObject.name.Substring(0,nr);
		    myPrzynety[i] = myGameObject;
		}
		
		
		UnityEngine.Object[] p = Resources.LoadAll("Marki");
		for( int i = 0; i < p.Length; i++ )
		{
			Texture myTexture = (Instantiate(p[i]) as Texture);
			int nr = myTexture.name.IndexOf("(");
			myTexture.name = myTexture.name.Substring(0,nr);
		    Marki[i] = (Texture2D) myTexture;
		}
		
		
		// Both checks can fire: a screen taller than 1600 first loads from Fonts/ and is then
		// overwritten from Fonts2/, matched by the current font's name.
		if(Screen.height>800){	
		skin1.font = (Font) Resources.Load("Fonts/"+skin1.font.name,typeof(Font));
		skin2.font = (Font) Resources.Load("Fonts/"+skin2.font.name,typeof(Font));
		skin3.font = (Font) Resources.Load("Fonts/"+skin3.font.name,typeof(Font));
		}
		if(Screen.height>1600){	
		skin1.font = (Font) Resources.Load("Fonts2/"+skin1.font.name,typeof(Font));
		skin2.font = (Font) Resources.Load("Fonts2/"+skin2.font.name,typeof(Font));
		skin3.font = (Font) Resources.Load("Fonts2/"+skin3.font.name,typeof(Font));
		}
	
		// Stored as a float in PlayerPrefs and truncated to int here.
		FA = (int) PlayerPrefs.GetFloat("FA");
	}
	
	/// <summary>
	/// Regex.Split treats the delimiter as a pattern, so a plain comma works but regex
	/// metacharacters would need escaping.
	/// </summary>
	public UnityScript.Lang.Array unpack(string str, string delimiter){
		return new UnityScript.Lang.Array((System.Collections.IEnumerable) Regex.Split(str,delimiter));
	}

	
    public void Update () 
    {   
 		// Example: masa 0.1 gives sqrt(0.625) ≈ 0.79; the slider maximum 0.18 gives about 1.06.
 		rozmiar = Mathf.Sqrt(masa*6.25f);
		// Escape only raises a flag; OnGUI acts on it in the bait list and product list views.
		if (Input.GetKeyDown(KeyCode.Escape)) wyjscie=true;
    }
	
	
	public static int FA;
	bool wyjscie=false;
	
	Rect recKasa;

	/// <summary>
	/// The background is drawn first; everything after it layers on top in call order.
	/// </summary>
	public void OnGUI(){
		GUI.DrawTexture(new Rect(0 , 0,Screen.width,Screen.height), tlo);
					
		if (plecak) {
			GUI.skin = skin3;
			
			// Square basket button filling the lower right quarter width; pressing it saves and
			// leaves the shop through Zapisz.
			Rect recKosz = new Rect(Screen.width/2, Screen.height-(Screen.width/2), Screen.width/2, Screen.width/2);
					if (GUI.Button(recKosz, texKosz)){
						
						Zapisz();
					}
			
			if(Localization.Marka)GUI.DrawTexture(new Rect(6*Screen.width/10, Screen.height-Screen.width/4, Screen.width/5*zoom,Screen.height/40*zoom), Localization.Marka); 
					if (zoom>1)zoom -= 0.01f; 
					if (zoomp>1) zoomp-= 0.01f;
				// The first empty slot ends the loop and marks the previous index as the newest
				// item, so slots are expected to be filled from the front.
				for (int i=0; i<myKoszyk.Length; i++)	if(myKoszyk[i]){
						int nr;
						int offsetX;
						// The first half of the slots is drawn in the column at x = width/2 and
						// the second half at x = width*3/4, with nr as the row within each column.
						if(i < myKoszyk.Length/2){
							nr = i;
							offsetX = Screen.width/2;
						}else{
							nr = i-myKoszyk.Length/2;
							offsetX = Screen.width/2/2;
						}
						if (i == myKoszyk.Length -1)ostatniaprzyneta = i;	
						if(i<ostatniaprzyneta)zom=1;else zom=zoomp;
		
		
						// Item width grows with its mass: a 0.1 mass adds 10 pixels to the base
						// width of Screen.width/6 before scaling by zom.
						Rect rec = new Rect(Screen.width-offsetX, Screen.height-(Screen.width/2) + (nr*(Screen.height-(Screen.width/2))/(myPrzynety.Length+1)/2), (Screen.width/2/3 + (myKoszyk[i].GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz*100)*zom, (zom*Screen.width/2/(myPrzynety.Length+1)));
						Texture wyswietl = myKoszyk[i].renderer.material.GetTexture("_MainTex");
						GUI.DrawTexture(rec, wyswietl); 
					}else{ostatniaprzyneta = i-1;break;}
		}
		
		
		if (flagaGUIsklep) {
				// Hides the handle's own GUI while the shop is open.
				Uchwyt.flagaGUI=false;
				GUI.skin = skin1;
				plecak= true;
				
				recKasa = new Rect(Screen.width/2,0,Screen.width/5+Localization.waluta/2,Screen.width/5+Localization.waluta/2);
				
				GUI.Label(recKasa,Localization.waluta.ToString("0.00"));
				
				if (!wybor){
					// Foo.OK is consumed once: it adds 100 to FA, is reset and plays the till
					// sound.
					if( Foo.OK){
						FA+=100;
						Foo.OK=false;
						audio.clip = kasa;
						audio.Play();
					}
					
					if(wyjscie){
						Zapisz();
						Application.LoadLevel("Menu");
						wyjscie=false;
					}
					
					// Clicking a bait enables its Przyneta component, copies its mass and price
					// into masa and cena, and starts loading its description; break stops drawing
					// the rest of the rows for this frame.
					for (int i=0; i<myPrzynety.Length; i++)	if(myPrzynety[i]){
							
							Rect rec = new Rect(0, i*dol/(myPrzynety.Length+1), open/3, Screen.height/(myPrzynety.Length+1));					
							Texture wyswietl = myPrzynety[i].renderer.material.GetTexture("_MainTex");	
							int cenaPrzynety = (myPrzynety[i].GetComponent(typeof(Przyneta)) as Przyneta).cena;
							// The price label's box grows by the price in pixels and shifts left
							// by the same amount so its right edge stays at open/8 + open/3.
							Rect rec2 = new Rect(open/3 - cenaPrzynety, i*dol/(myPrzynety.Length+1), open/8 + cenaPrzynety,  open/8 + cenaPrzynety);
							
							if (GUI.Button(rec, new GUIContent(myPrzynety[i].name,  wyswietl))){
									
									wybor = myPrzynety[i];
									
									StartCoroutine(WczytajText());		
																		
									(wybor.GetComponent(typeof(Przyneta)) as Przyneta).enabled = true;
									
									masa =  (wybor.GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz;
									cena =  (wybor.GetComponent(typeof(Przyneta)) as Przyneta).cena;
									break;
									}
							GUI.Label(rec2, cenaPrzynety.ToString("0"));
							
							}
					// Switches to the brand view and resets both offsets so that view animates in
					// from zero.
					if (GUI.Button(new Rect(Screen.width/2, (Screen.height/2)-(Screen.width/4), Screen.width/2, Screen.width/3), new GUIContent(ulepszenie,  marki))){
						wyborMarki=true;
						flagaGUIsklep=false;
						dol = 0;
						open =0;
					}
							
					// When FA plus Foo.kasaRek is positive, the bottom button collects that
					// balance instead of opening the product list.
					if (Foo.kasaRek + FA > 0) {
						
						// Time.time % 2 > 0.3 hides the button for 0.3 s of every 2 s, making it
						// blink.
						if (Time.time % 2 > 0.3f) if (GUI.Button(new Rect(0, Screen.height-(Screen.height/(myPrzynety.Length+1)), 2*(Screen.width/5), Screen.height/(myPrzynety.Length+1)), new GUIContent((FA+Foo.kasaRek).ToString("0")+" $FA",  tapjoy))){
							
							audio.clip = kasa;
							audio.Play();
							
							// The whole balance moves into waluta, both sources are zeroed, and
							// both values are saved at once.
							Localization.waluta+= Foo.kasaRek+FA;
							Foo.kasaRek=0;			
							FA = 0;
							
							PlayerPrefs.SetFloat("waluta",  Localization.waluta);
							PlayerPrefs.SetFloat("FA",  0);
						}
					}else if (GUI.Button(new Rect(0, Screen.height-(Screen.height/(myPrzynety.Length+1)), 2*(Screen.width/5), Screen.height/(myPrzynety.Length+1)), new GUIContent(ulepsz,  gwiazda))){
						flagaGUIsklep=false;
						dol = 0;
						open =0;
					}	
				
				}else if (wybor != uchwyt) {//WYBÓR PRZYNĘT
						
						// The five bars below use skins named after fish species; each bar's thumb
						// size is that species' skutecznosc value on a 0 to 10 scale.
						GUI.Box(new Rect(0, Screen.height/2-(Screen.height/4/5*6), Screen.width/5,Screen.height/4), "BRANIA");
						GUI.skin = skin3;
						plecak= false;
						// Clearing wybor returns to the bait list; return skips the rest of this
						// frame's drawing.
						if (GUI.Button(new Rect(0, 0, Screen.width/5,Screen.width/5), cofnijTex)){
							wybor=null;
							return;
						}
						
						
						GUI.skin = skinBolen;
						GUI.HorizontalScrollbar (new Rect (0, Screen.height/2-(Screen.height/4/5*6), Screen.width/5, Screen.height/4/5),0 , (wybor.GetComponent(typeof(Przyneta)) as Przyneta).skutecznosc[0], 0, 10);
						GUI.skin = skinOkon;
						GUI.HorizontalScrollbar (new Rect (0, Screen.height/2-(Screen.height/4/5*5), Screen.width/5, Screen.height/4/5),0 , (wybor.GetComponent(typeof(Przyneta)) as Przyneta).skutecznosc[1], 0, 10);
						GUI.skin = skinSandacz;
						GUI.HorizontalScrollbar (new Rect (0, Screen.height/2-(Screen.height/4/5*4), Screen.width/5, Screen.height/4/5),0 , (wybor.GetComponent(typeof(Przyneta)) as Przyneta).skutecznosc[2], 0, 10);
						GUI.skin = skinSum;
						GUI.HorizontalScrollbar (new Rect (0, Screen.height/2-(Screen.height/4/5*3), Screen.width/5, Screen.height/4/5),0 , (wybor.GetComponent(typeof(Przyneta)) as Przyneta).skutecznosc[3], 0, 10);
						GUI.skin = skinSzczupak;
						GUI.HorizontalScrollbar (new Rect (0, Screen.height/2-(Screen.height/4/5*2), Screen.width/5, Screen.height/4/5),0 , (wybor.GetComponent(typeof(Przyneta)) as Przyneta).skutecznosc[4], 0, 10);
						
						GUI.skin = skin2;
						Texture wyswietl = wybor.renderer.material.GetTexture("_MainTex");
						
				
						// Mass is limited to 0.05 to 0.18.
						masa = GUI.HorizontalSlider(new Rect(Screen.width/5, (Screen.height/2)-(2*Screen.height/35), 3*Screen.width/5, Screen.height/35), masa, 0.05f, 0.18f); 
						
						// Example with masa 0.1 and rozmiar 0.79: "10g 7.9cm "; for Pilker the
						// factors are 1000 and 20, giving "100g 15.8cm ".
						string wymiary = (masa*100).ToString("0")+"g "+(rozmiar*10).ToString("0.0")+"cm ";
						if (wybor.name == "Pilker") wymiary = (masa*1000).ToString("0")+"g "+(rozmiar*20).ToString("0.0")+"cm ";
						
						// The preview button scales with rozmiar; pressing it writes the chosen
						// mass onto the selected bait, then Dokup copies it into the basket.
						if (GUI.Button(new Rect(Screen.width/5, Screen.height/2-(1.5f*Screen.width/5)-(3*Screen.height/35), (3*Screen.width/5)*rozmiar, (1.5f*Screen.width/5)*rozmiar), new GUIContent(wymiary,  wyswietl))){
							(wybor.GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz = masa;
							Dokup(wybor);
							wybor = null;
						}
						GUI.Label(new Rect(Screen.width-(Screen.width/8)-cena, Screen.height/2-(Screen.width/8)-cena-(Screen.height/35) , (Screen.width/8+cena),(Screen.width/8+cena)), cena.ToString("0.00"));
						
						if (!string.IsNullOrEmpty(text)) GUI.TextArea(new Rect(0 , Screen.height/2  ,Screen.width,Screen.height/2), text);	
						
					}else{//WYBÓR ZESTAWU
						
					GUI.skin = skin3;	
					plecak= false;
					if (GUI.Button(new Rect(0, 0, Screen.width/5,Screen.width/5), cofnijTex)){
							wybor=null;
							return;
						}
						GUI.skin = skin2;
						
						if (!string.IsNullOrEmpty(text)) GUI.TextArea(new Rect(0 , Screen.height/2  ,Screen.width,Screen.height/2), text);
						// Upgrade cost is 20 per unit above the current HookValue: from 5.0 to 6.0
						// costs 20.
						float koszt = (masa-Localization.HookValue)*20;
						// The slider cannot go below the current HookValue, so koszt is never
						// negative; the upper limit is 12.
						masa = GUI.HorizontalSlider(new Rect(Screen.width/5, (Screen.height/2)-(2*Screen.height/35), 3*Screen.width/5, Screen.height/35), masa, Localization.HookValue, 12.0f); 
						
						// When money is short, cost and target are cut back to what waluta
						// affords: with waluta 10 and HookValue 5, koszt becomes 10 and masa 5.5.
						if (Localization.waluta < koszt) {
												koszt = Localization.waluta;
												masa = ((koszt/20)+Localization.HookValue);
											}
						
						// The kit button widens as masa rises above HookValue/2, in steps of
						// Screen.width/50 per unit.
						if (GUI.Button(new Rect(Screen.width/5, (Screen.height/2)-(1.5f*Screen.width/5)-(3*Screen.height/35),(2*Screen.width/5-((Localization.HookValue/2)-masa)*Screen.width/50), ((Screen.width/5-(((Localization.HookValue/2)-masa))*Screen.width/70))), new GUIContent("Lb "+masa.ToString("0.0"),  texZestaw))){
								// The money check is repeated at click time before waluta is
								// reduced and the new HookValue applied.
								if (!(Localization.waluta < koszt)){	
									Localization.waluta-=koszt; 
									Localization.HookValue = masa;
									audio.clip = kasa;
									audio.Play();
									wybor = null;
								}
							}
						GUI.Label(new Rect(0, (Screen.height/2)-(1.5f*Screen.width/5)-(3*Screen.height/35), (Screen.width/8+koszt),(Screen.width/8+koszt)), koszt.ToString("0.00"));
					}
	
			
				// Drawn last in the shop view so the sliding door covers everything drawn before
				// it.
				GUI.DrawTexture(new Rect(open, 0, Screen.width-open,Screen.height), door);
				
				// Each frame adds 0.01 and multiplies by 1.1, so the offset grows geometrically
				// from zero: 0.011, then about 0.023, and so on.
				if (!(open >= Screen.width)) {
					open += 0.01f;
					open *= 1.1f;
				} 
				if (!(dol >= Screen.height)) {
					dol += 0.01f;
					dol *= 1.1f;
				}else dol = Screen.height;
		}


		else{ 
			
			if(!wyborMarki){
				GUI.skin = skin5;
				GUI.Label(new Rect(Screen.width/5, 0, 4*Screen.width/5, Screen.width/5), ulepsz+zyskaj);
					GUI.Box(new Rect((Screen.width-(Screen.width/3)-2), 4, (Screen.width/3), (Screen.width/5-10)), string.Empty);
					// Restores previous purchases, applies any owned fishery unlocks through
					// SprawdzanieFoo, then changes scene.
					if (GUI.Button(new Rect((Screen.width-(Screen.width/3)-2), 4, (Screen.width/3), (Screen.width/5-10)), Localization.restorepurchahes)){
					
					Soomla.Store.SoomlaStore.RestoreTransactions(); // android restore
					
					SprawdzanieFoo();
					Application.LoadLevel("Lowiska");
				}
				
				
				GUI.skin = skin4;
				
				// The back button returns to the shop; the product rows are drawn only on frames
				// where it is not pressed.
				if (GUI.Button(new Rect(0, 0, Screen.width/5,Screen.width/5), cofnijTex)){
						
						wybor=null;
						flagaGUIsklep=true;
						
						}else{
		
				
					if (wyjscie){
						Zapisz();
						Application.LoadLevel("Menu");
						wyjscie=false;
					}
					
					
					for (int i=0; i<myProdukty.Length; i++)	if(myProdukty[i]){
						
					
							
							// Offsets advance inside the loop, once per drawn product, so they
							// grow several times per frame; dol uses a 1.02 factor here instead of
							// 1.1.
							if (!(open >= Screen.width)) {
								open += 0.01f;
								open *= 1.1f;
							} 
							
							if (!(dol >= Screen.height)) {
								dol += 0.01f;
								dol *= 1.02f;
							}else dol = Screen.height;

							Texture wyswietl = visa1;
							
							bool dostepne=true;
							
							// Rows start at i+1, leaving the top row free for the header label.
							Rect rec = new Rect( 2, (i+1)*dol/(myProdukty.Length+1), Screen.width-4, Screen.height/(myProdukty.Length+1)-2);					
							
							Rect rec2 = new Rect( 2, (i+1)*dol/(myProdukty.Length+1), 2*open/3-2, Screen.height/(myProdukty.Length+1));	
							
							Rect rec3 = new Rect((2*open/3)+2, (i+1)*dol/(myProdukty.Length+1), Screen.width/3-4, Screen.height/(myProdukty.Length+1));	
		
							string nazwa=null;
							string opis=null;
							// Product i maps to a fixed store item; dostepne turns false once the
							// matching Foo flag shows the item is owned, and for FULL once
							// Foo.Full exceeds 1.
							if(i==0){opis = Soomla.Store.PhyreAssets.STO_PACK.Description;nazwa = Soomla.Store.PhyreAssets.STO_PACK.Name;}
							if(i==1){opis = Soomla.Store.PhyreAssets.BOSZKOWO.Description;nazwa = Soomla.Store.PhyreAssets.BOSZKOWO.Name;dostepne = !Foo.Boszkowo;}
							if(i==2){opis = Soomla.Store.PhyreAssets.SOLA.Description;nazwa = Soomla.Store.PhyreAssets.SOLA.Name;dostepne = !Foo.Sola;}
							if(i==3){opis = Soomla.Store.PhyreAssets.EBRO.Description;nazwa = Soomla.Store.PhyreAssets.EBRO.Name;dostepne = !Foo.Ebro;}
							if(i==4){opis = Soomla.Store.PhyreAssets.BALTYK.Description;nazwa = Soomla.Store.PhyreAssets.BALTYK.Name;dostepne = !Foo.Baltyk;}
							if(i==5){opis = Soomla.Store.PhyreAssets.FULL.Description;nazwa = Soomla.Store.PhyreAssets.FULL.Name;dostepne = !(Foo.Full>1);}
							
							
							// Owned items are drawn at half opacity with the second texture;
							// GUI.color stays set for any GUI drawn later in the frame.
							if (dostepne){
								
								GUI.color = new Color(GUI.color.r,
											      GUI.color.g,
											      GUI.color.b,
											      1);
								wyswietl = visa1;
							}else{
								
								GUI.color = new Color(GUI.color.r,
											      GUI.color.g,
											      GUI.color.b,
											      0.5f);
								wyswietl = visa2;
							}
							
							
							// The same empty box is drawn three times at one spot, stacking the
							// skin's translucent background into a darker one.
							GUI.Box(rec, string.Empty); 
							GUI.Box(rec, string.Empty); 
							GUI.Box(rec, string.Empty); 
							GUI.Label(rec2, new GUIContent(opis, myProdukty[i])); 
							// Only item 0 can be bought again while owned; after any click the
							// view returns to the shop and the loop stops.
							if (GUI.Button(rec3, new GUIContent(nazwa,  wyswietl))){
								if(i==0)Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.STO_PACK.ItemId);							
								if(i==1){if(dostepne)Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.BOSZKOWO.ItemId);}							
								if(i==2){if(dostepne)Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.SOLA.ItemId);}							
								if(i==3){if(dostepne)Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.EBRO.ItemId);}							
								if(i==4){if(dostepne)Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.BALTYK.ItemId);}							
								if(i==5){if(dostepne)Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.FULL.ItemId);}
								flagaGUIsklep=true;
								break;
							}
						}
				}
				
			}else{
				if (!(open >= Screen.width)) {
					open += 0.01f;
					open *= 1.1f;
				} 
				if (!(dol >= Screen.height)) {
					dol += 0.01f;
					dol *= 1.1f;
				}else dol = Screen.height;
				
				GUI.skin = skin1;
				recKasa = new Rect(Screen.width/2,0,Screen.width/5+Localization.waluta/2,Screen.width/5+Localization.waluta/2);
				GUI.Label(recKasa,Localization.waluta.ToString("0.00"));

				for (int i=0; i<Marki.Length; i++)	if(Marki[i]){
							
							Rect rec = new Rect(0, i*dol/(Marki.Length+1), open/3, Screen.height/(Marki.Length+1));					
							// Brand prices rise by 12 per position: index 0 costs 84, index 2
							// costs 108.
							int cenaMarki = 84+(i*12);
							// The price label box grows by 4 pixels per position, shifted left by
							// the same amount.
							Rect rec2 = new Rect(open/3 - i*4, i*dol/(Marki.Length+1), open/8 + i*4,  open/8+i*4);
							
							if (GUI.Button(rec, new GUIContent(Marki[i].name,  Marki[i]))){
									// Without enough money the click does nothing but still ends
									// the loop for this frame; a purchase sets the active brand
									// and zoom = 3 so the badge in the basket pulses.
									if (!(Localization.waluta < cenaMarki)){
										Localization.waluta-=cenaMarki; 
										Localization.Marka =  Marki[i];
										cena = cenaMarki;
										audio.clip = kasa;
										audio.Play();
										zoom = 3;
									}
									break;
									}
							GUI.Label(rec2, cenaMarki.ToString("0"));
							
							}
					Rect b = new Rect(Screen.width/2, (Screen.height/2)-(Screen.width/4), Screen.width/2, Screen.width/3);
					if (GUI.Button(b, new GUIContent("Lb: "+Localization.HookValue.ToString("0.0"),  texZestaw))){
						// Opens the kit upgrade view: wybor = uchwyt selects it, and masa starts
						// at the current HookValue so the upgrade cost starts at zero.
						wybor = uchwyt;
						StartCoroutine(WczytajText());
						masa = Localization.HookValue;
						wyborMarki = false;
						flagaGUIsklep = true;
					}
							
					// Opens the paid-product list and clears the brand flag so that view is chosen
					// next.
					if (GUI.Button(new Rect(0, Screen.height-(Screen.height/(Marki.Length+1)), 2*(Screen.width/5), Screen.height/(Marki.Length+1)), new GUIContent(ulepsz,  gwiazda))){
						flagaGUIsklep=false;
						wyborMarki = false;
						dol = 0;
						open =0;
					}	
				}
	}
	}
	
	/// <summary>
	/// Coroutine that loads the description of wybor into text once the request completes.
	/// </summary>
	public System.Collections.IEnumerator WczytajText()
    {
		string la = string.Empty;
		 if(Application.systemLanguage.ToString()=="Russian")la = "ru";
		 else if(Application.systemLanguage.ToString() =="German")la = "de";
		 else if(Application.systemLanguage.ToString() =="Spanish")la = "es";
		 else if(Application.systemLanguage.ToString() =="Italian")la = "it";
		 else if(Application.systemLanguage.ToString() =="French") la = "fr";
		 else if(Application.systemLanguage.ToString() =="Dutch")la = "nd";
		 else if(Application.systemLanguage.ToString() =="Portuguese")la = "pt";
		 else if(Application.systemLanguage.ToString() !="Polish")la = "en";
		
		// Reads from the application archive's assets folder; for a bait named Pilker in German
		// the file is Pilkerde.txt.
		string url = "jar:file://" + Application.dataPath + "!/assets/"+wybor.name+la+".txt";
		url = System.Uri.EscapeUriString(url);
		WWW www = new WWW(url);
        // Yields until the request finishes; text stays unchanged until then, so the detail view
        // shows nothing or the previous text meanwhile.
        yield return www;
		 
		 text = www.text;
		 
	}
				
			
	/// <summary>
	/// Parses the saved basket, stored as name,mass pairs ending in a trailing comma, back into
	/// objects.
	/// </summary>
	public void wKoszyku() {
		if (Sprzet.mySprzet != null) {
			newArray = unpack(Sprzet.mySprzet, ",");
			// length-1 skips the empty element after the trailing comma; i moves two steps per
			// pair, so after the inner i++ the index i/2 is the pair number (i = 1 gives slot 0, i
			// = 3 gives slot 1).
			for (int i=0; i<newArray.length-1; i++) {
				GameObject przyneta = (GameObject) Instantiate(Resources.Load("Przynety/"+newArray[i]));
				przyneta.name = (string) newArray[i];
				i++;
				(przyneta.GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz = float.Parse((string)newArray[i], System.Globalization.CultureInfo.InvariantCulture);
				myKoszyk[i/2] = przyneta;
			}
			
		}
		
	}

	/// <summary>
	/// Puts a copy of the chosen bait into the first empty basket slot, charging cena only if
	/// waluta covers it; with no free slot or too little money nothing happens.
	/// </summary>
	public void Dokup(GameObject p){
		for (int i=0; i<myKoszyk.Length; i++)	if(!myKoszyk[i] && !(Localization.waluta < cena) ){
				myKoszyk[i] = (GameObject) Instantiate(Resources.Load("Przynety/"+p.name));
				int nr = myKoszyk[i].name.IndexOf("(");
				myKoszyk[i].name = myKoszyk[i].name.Substring(0,nr);
				(myKoszyk[i].GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz =  (p.GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz;
				Localization.waluta-=cena;
				audio.clip = kasa;
				audio.Play();
				// Makes the new last item draw at double size, shrinking back over about 100
				// frames.
				zoomp = 2;
				break;
				}
	}
	
	/// <summary>
	/// Rebuilds Sprzet.mySprzet from scratch; an empty basket leaves it null.
	/// </summary>
	public void Zapisz(){
		Sprzet.mySprzet = null;
		
		PlayerPrefs.SetFloat("FA", FA);
		
		// Each filled slot appends "name,mass," with invariant-culture numbers, the format
		// wKoszyku parses.
		for (int i=0; i<myKoszyk.Length; i++)	if(myKoszyk[i]) Sprzet.mySprzet = Sprzet.mySprzet+myKoszyk[i].name+","+(myKoszyk[i].GetComponent(typeof(Przyneta)) as Przyneta).masaPrzynetyWz.ToString(System.Globalization.CultureInfo.InvariantCulture)+",";	
		
		if ( Localization.Marka )
            PlayerPrefs.SetString("marka",  Localization.Marka.name);

		PlayerPrefs.SetString("mySprzet", Sprzet.mySprzet);
		PlayerPrefs.SetFloat("zaczep",  Localization.HookValue);
		PlayerPrefs.SetFloat("waluta",  Localization.waluta);
		Application.LoadLevel("Menu");
	}
	
	

	/// <summary>
	/// Raises the unlocked level to match owned fishery packs, never lowering it; the checks run in
	/// ascending order so the highest owned pack sets kupione: owning Boszkowo and Ebro gives level
	/// 7 and kupione 100.
	/// </summary>
	public void SprawdzanieFoo(){
		if(Foo.Boszkowo==true && Lowiska.dostepnyLewel<4){
			Lowiska.dostepnyLewel=4;
			Localization.kupione=25;
		}if(Foo.Sola==true && Lowiska.dostepnyLewel<5){
			Lowiska.dostepnyLewel=5;
			Localization.kupione=50;
		}if(Foo.Ebro==true && Lowiska.dostepnyLewel<7){
			Lowiska.dostepnyLewel=7;
			Localization.kupione=100;
		}if(Foo.Baltyk==true && Lowiska.dostepnyLewel<9){
			Lowiska.dostepnyLewel=9;
			Localization.kupione=200;
		}
		
		
	}
}
