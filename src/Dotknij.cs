/*
 * Handles taps on the gear and on hooked fish, and draws the catch display. A tap on the przyneta
 * or agrafka object while Ryba.branie is set opens the gear screen (when Uchwyt.rzut is set) or
 * shows a warning. A tap on a fish builds a localized caption, may replace the stored record, and
 * adds currency and score. After a second it lets OnGUI slide in a button. OnGUI draws the fish
 * texture scaled by size against a ruler, and the button starts Wypusc, which frees the fish and
 * re-arms bites after a delay. Start chooses texts by system language.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions; 
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Dotknij : MonoBehaviour
{
	public Texture siatkaTex;
	public Texture wypuscTex;
	public Texture linTex;
	public Texture linTexR;
	private Texture tex;
	private Texture texR;
	private string napis;
	/// <summary>
	/// Set by CzekajRyby so that OnGUI slides in the button; Wypusc clears it.
	/// </summary>
	public bool flagaSiatka = false;
	public GUISkin skin1;
	public GUISkin skin2;
	private HingeJoint zaczepienie;
	/// <summary>
	/// Offsets of the sliding button from the bottom-right corner; OnGUI grows them and resets them
	/// when the button is pressed.
	/// </summary>
	private int i;
	private int j;
	/// <summary>
	/// Sizes in cm of the shown fish; wielo is maxRozm / minRozm and sets the ruler spacing.
	/// </summary>
	private float maxRozm;
	private float myRozm;
	private float minRozm;
	private float wielo;
	private Rect recLin;
	private UnityScript.Lang.Array newArray;
	
	private float hamulec;
	/// <summary>
	/// Record text while a record catch is shown; when it is null, OnGUI shows the min/max range
	/// instead.
	/// </summary>
	private string newRekord;
	/// <summary>
	/// Found by name in Start; its HSController fetches and posts scores.
	/// </summary>
	private GameObject Stoper;
	
	/// <summary>
	/// True during the 3 s in which Czekaj shows uwaga.
	/// </summary>
	private bool wyjscie;
	
	[System.NonSerialized]
	public static bool rekl;
	
	/// <summary>
	/// Polish defaults, kept when the system language is Polish; Start swaps them for the listed
	/// languages and falls back to English.
	/// </summary>
	private string rekord = "\n\n\nTwoja REKORDOWA RYBA !";
	private string uwaga = "ZESTAW W WODZIE\nzwiń żyłkę";
	
	public void Start()
	{
	if(Application.systemLanguage.ToString() == "Russian")
	{
	rekord = "\n\n\nВаш БОЛЬШАЯ РЫБА ! ";
	uwaga = "ПРИМАНКА В ВОДЕ\nсвернуть серию";
	}
	else if(Application.systemLanguage.ToString() == "German")
	{
	rekord = "\n\n\n Ihr RECORD FISH !";
	uwaga = "Köder in WASSER\nzusammenbrechen Streifen";
	}
	else if(Application.systemLanguage.ToString() == "Spanish")
	{
	rekord = "\n\n\n Su FISH ACTA!";
	uwaga = "SET EN AGUA / collapse racha";
	}
	else if(Application.systemLanguage.ToString() == "Italian")
	{
	rekord = "\n\n\n Il tuo RECORD PESCE!";
	uwaga = "SET IN ACQUA / collasso striscia";
	}
	else if(Application.systemLanguage.ToString() == "French")
	{
	rekord = "\n\n\n Votre RECORD DU POISSON!";
	uwaga = "METTRE EN EAU / effondrement série";
	}
	else if(Application.systemLanguage.ToString() == "Dutch")
	{
	rekord = "\n\n\n Uw RECORD FISH!";
	uwaga = "SET IN WATER\ninstorting streak";
	}
	else if(Application.systemLanguage.ToString() == "Portuguese")
	{
	rekord = "\n\n\nO seu peixe RECORDE!";
	uwaga = "SET EM ÁGUA\nrecolher a linha";
	}
	else if(Application.systemLanguage.ToString() == "Polish")
	{
	}
	else
	{
	rekord = "\n\n\n Your RECORD FISH!";
	uwaga = "SET IN THE WATER\ncollapse streak";
	}
	Stoper = GameObject.Find("Stoper");
	// Large screens replace skin1's font with the same-named font from Resources/Fonts, and above
	// 1600 from Fonts2. The second load uses the name of the font the first one returned, so both
	// folders need matching names.
	if(Screen.height > 800)
		skin1.font = (Font)Resources.Load("Fonts/" + skin1.font.name, typeof(Font));
	if(Screen.height > 1600)
		skin1.font = (Font)Resources.Load("Fonts2/" + skin1.font.name, typeof(Font));
	}
	public void Update()
	{

	// Escape shows the warning only while Uchwyt.rzut is false.
	if(!Uchwyt.rzut)
	{
		if(Input.GetKeyDown("escape"))
		StartCoroutine(Czekaj());
	}
	for ( int i=0; i<Input.touchCount; ++i ){
		if ( Input.GetTouch(i).phase == TouchPhase.Began ){
			
				Ray ray = Camera.main.ScreenPointToRay( Input.GetTouch( i ).position );
				RaycastHit hit;
					if ( Physics.Raycast( ray, out hit,8))
						{
							if(hit.transform.tag == "przyneta" || hit.transform.tag == "agrafka")
							{
								if(Ryba.branie)
								{
								if(Uchwyt.rzut)
									{
									// Setting maxRozm and myRozm to 1 makes OnGUI stretch this
									// texture across the full width, and with napis empty no ruler
									// or caption is drawn.
									tex = hit.transform.renderer.material.GetTexture("_MainTex");
									maxRozm = 1;
									myRozm = 1;
									StartCoroutine( Stoper.GetComponent<HSController>().getScores("scores", "last"+Menu.aktualnyLewel.ToString(), Localization.playerName));
									StartCoroutine(CzekajSprzet());
									}
									else
									StartCoroutine(Czekaj());
								}
							}
					
							// A fish already shown is not counted again before it is released.
							if(hit.transform.tag == "ryba" && System.String.IsNullOrEmpty(napis))
							{
							Ryba skrypt = hit.transform.GetComponent<Ryba>();
							
							Animation anim = hit.transform.GetComponentInChildren<Animation>();
							if(anim)
							{
							anim[skrypt.nazwa].speed = 2;
							anim.CrossFade(skrypt.nazwa);
							}
							
							tex = hit.transform.GetComponentInChildren<Renderer>().material.GetTexture("_MainTex");
							// The caption uses the Ryba script and the hit rigidbody, e.g. size
							// 45.6 and mass 1.234 give "Size: 46cm Weight:1.23kg". Only the
							// species name is replaced below.
							napis = skrypt.nazwa+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							
							zaczepienie = hit.transform.GetComponent<HingeJoint>();
							maxRozm = skrypt.maxRozm;
							minRozm = skrypt.minRozm;
							myRozm = skrypt.myRozm;
							
							
							// Polish keeps nazwa as it is, and a nazwa not listed keeps the
							// caption built above.
							if(Application.systemLanguage.ToString() == "Russian")
							{
							if(skrypt.nazwa == "Okon")
							napis = "Oкунь"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Bolen")
							napis = "Жерех"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sandacz")
							napis = "Судак"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sum")
							napis = "Сом"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Szczupak")
							napis = "Щука"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Dorsz")
							napis = "Tреска"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							}
							else if(Application.systemLanguage.ToString() == "German")
							{
							if(skrypt.nazwa == "Okon")
							napis = "Flussbarsch"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Bolen")
							napis = "Rapfen"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sandacz")
							napis = "Zander"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sum")
							napis = "Wels"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Szczupak")
							napis = "Hecht"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Dorsz")
							napis = "Dorsch"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							}
							else if(Application.systemLanguage.ToString() == "French")
							{
							if(skrypt.nazwa == "Okon")
							napis = "Perche"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Bolen")
							napis = "Aspic"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sandacz")
							napis = "Zander"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sum")
							napis = "Poisson-chat"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Szczupak")
							napis = "Brochet"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Dorsz")
							napis = "Morue"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							}
							else if(Application.systemLanguage.ToString() == "Spanish")
							{
							if(skrypt.nazwa == "Okon")
							napis = "Perca"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Bolen")
							napis = "áspid"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sandacz")
							napis = "Zander"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sum")
							napis = "Bagre"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Szczupak")
							napis = "Lucio"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Dorsz")
							napis = "Bacalao"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							}
							else if(Application.systemLanguage.ToString() == "Italian")
							{
							if(skrypt.nazwa == "Okon")
							napis = "Perch"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Bolen")
							napis = "Aspide"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sandacz")
							napis = "Zander"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sum")
							napis = "Pesce gatto"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Szczupak")
							napis = "Luccio"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Dorsz")
							napis = "Merluzzo"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							}
							else if(Application.systemLanguage.ToString() == "Dutch")
							{
							if(skrypt.nazwa == "Okon")
							napis = "Baars"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Bolen")
							napis = "Adder"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sandacz")
							napis = "Snoekbaars"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sum")
							napis = "Meerval"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Szczupak")
							napis = "Snoek"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Dorsz")
							napis = "Kabeljauw"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							}
							else if(Application.systemLanguage.ToString() == "Portuguese")
							{
							if(skrypt.nazwa == "Okon")
							napis = "Perch"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Bolen")
							napis = "Asp"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sandacz")
							napis = "Zander"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sum")
							napis = "Peixe-gato"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Szczupak")
							napis = "Pike"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Dorsz")
							napis = "Bacalhau"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							}
							else if(Application.systemLanguage.ToString() == "Polish")
							{
							}
							else
							{
							if(skrypt.nazwa == "Okon")
							napis = "Perch"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Bolen")
							napis = "Asp"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sandacz")
							napis = "Zander"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Sum")
							napis = "Catfish"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Szczupak")
							napis = "Pike"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							if(skrypt.nazwa == "Dorsz")
							napis = "Cod"+" Size: "+skrypt.myRozm.ToString("0")+"cm"+" Weight:"+hit.rigidbody.mass.ToString("0.00")+"kg";
							}
							
							// Ruler scale, e.g. maxRozm 90 and minRozm 30 give 3.
							wielo = maxRozm/minRozm;
							
							
							// The third comma-separated field of myRyby is a size. A larger fish
							// of any species overwrites the record, and this check runs before the
							// minimum-size test.
							if(Localization.myRyby != null)
							{
							newArray = unpack(Localization.myRyby, ",");
							if(myRozm > float.Parse((string)newArray[2], System.Globalization.CultureInfo.InvariantCulture))
							{
							
							// The fields are the size ratio to the minimum, species, size,
							// przyneta's name and mass, and lowisko; e.g. 45 cm with a minimum of
							// 30 starts "1.500,…,45.0". Invariant culture on both write and parse
							// keeps the decimal point readable on any locale.
							Localization.myRyby = (myRozm/minRozm).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture)+","+skrypt.nazwa+","+myRozm.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)+","+skrypt.przyneta.name+","+skrypt.przyneta.rigidbody.mass.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)+","+GetComponent<bolen>().lowisko;
							
							Debug.Log(Localization.myRyby);
							
							newRekord = rekord;
							
							Lisek.Surprised = true;
							}
							else
							Lisek.patrzy = true;
							
							}
							
							// Fish at or above minimum size earn currency of mass/10 times
							// Foo.Full and their mass as score, and get the net texture; smaller
							// fish get the release texture.
							if(myRozm >= minRozm)
							{
								texR = siatkaTex;
								
								Localization.waluta += hit.transform.rigidbody.mass/10 * Foo.Full;
								bolen.scores+= hit.transform.rigidbody.mass;
								
								// The species in bolen's zlapRybe earns 10 bonus points only once,
								// guarded by bolen.zaliczone.
								if(skrypt.nazwa == GetComponent<bolen>().zlapRybe)
									{
									if(!bolen.zaliczone)
									 bolen.scores+= 10;
									 
									 bolen.zaliczone = true;
									 
									}

							}
							else
							{
							
							texR = wypuscTex;
							
							}
							
							// While TimeTime.czekajInfo is set, every shown fish, legal or not,
							// adds 1 point and some currency and posts the total.
							if(TimeTime.czekajInfo)
							{
							Localization.waluta += 0.1f * Foo.Full;
							bolen.scores+= 1;
							StartCoroutine (Stoper.GetComponent<HSController>().postScore("scores", Localization.playerName, GetComponent<bolen>().lewel.ToString(), bolen.scores));
							
							}
							
							// After 1 s, CzekajRyby reveals the button that ends this display.
							StartCoroutine(CzekajRyby());
							}
							
						}
			}
		}
	
	}
	public UnityScript.Lang.Array unpack(string str, string delimiter)
	{
    	// The delimiter is used as a regex pattern; "," matches literally, so "1.500,Okon,45.0"
    	// splits into three elements with "45.0" at index 2.
    	Regex reg = new Regex(delimiter);
    	return new UnityScript.Lang.Array((IEnumerable)reg.Split(str));
	}
	
	
	public IEnumerator CzekajSprzet()
	{
		// Shows the tapped texture for 1 s, then hides it and hands over to Sprzet's GUI.
		yield return new WaitForSeconds(1);
		tex = null;
		GetComponent<Sprzet>().flagaGUIsprzet = true;
	}

	public IEnumerator CzekajRyby()
	{
		yield return new WaitForSeconds(1);
		if(rekl)
			rekl = false;
		Uchwyt.flagaGUI = false;
		flagaSiatka = true;
	}
	
	private IEnumerator Wypusc()
	{
		// Frees the fish by destroying the HingeJoint taken from it when it was tapped; its Ryba
		// script is kept for the reset below.
		Ryba skrypt = zaczepienie.GetComponent<Ryba>();
		Destroy(zaczepienie);
	
		// Restores the Uchwyt flags after 3 s and starts the fish reset. Bites are allowed again 4
		// s later, 7 s after the press.
		yield return new WaitForSeconds(3);
		Uchwyt.flagaGUI = true;
		Uchwyt.czekajSakwa = true;
		flagaSiatka = false;
		Lisek.wacha = true;
		
	GameObject lisek = GameObject.Find("lisek");
	if(lisek)
		lisek.GetComponent<Lisek>().enabled = true;
	
	StartCoroutine(skrypt.Reset());
	
	yield return new WaitForSeconds(4);
	Ryba.branie = true;

	}


	/// <summary>
	/// Hides any shown texture, then shows uwaga from 0.5 s to 3.5 s after the call.
	/// </summary>
	public IEnumerator Czekaj()
	{
		tex = null;
		yield return new WaitForSeconds(0.5f);
		wyjscie = true;
		yield return new WaitForSeconds(3);
		wyjscie = false;
	}
	
	public void OnGUI () 
  	{   
  	if(wyjscie)
  	{
   	 GUI.skin = skin2;
  		GUI.Label(new Rect(0, Screen.height-Screen.width/5, Screen.width, Screen.width/5), uwaga);
  	}
  		
   	 GUI.skin = skin1;
  	
  	 // Everything below draws only while tex is set; clearing tex is how the other methods hide
  	 // the display.
  	 if (tex)
     {
     Rect rec = new Rect(0, 0, Screen.width,(Screen.width/4));
     if(!System.String.IsNullOrEmpty(napis))
     {
     // Draws linTex at each multiple of width/wielo while h < wielo + 1, e.g. wielo 3 gives four
     // marks at 0, ⅓, ⅔ and the full width.
     for(int h = 0; h<wielo+1; h++)
     {
     recLin = new Rect(h*(Screen.width/wielo), Screen.width/3,Screen.width/wielo,Screen.width/2);
     GUI.DrawTexture(recLin,linTex,ScaleMode.StretchToFill,true, 0);
     }
     
     // Spans the width a fish of exactly minRozm gets from recTex below, e.g. 300 px for min 30
     // and max 90 on a 900 px screen.
     Rect recLinRed = new Rect(0, Screen.width/3,Screen.width/wielo,Screen.width/2);
     GUI.DrawTexture(recLinRed,linTexR,ScaleMode.StretchToFill,true, 0);
     
     
      if(!System.String.IsNullOrEmpty(newRekord))
      	GUI.Box(rec, newRekord);
      else
      	GUI.Box(rec, "min."+minRozm+"cm"+"\t max."+maxRozm+"cm");
      	
      GUI.Label(rec, napis);
      
      }
    	
    	
     	// Width grows with size: width/maxRozm*myRozm, so a 45 cm fish with max 90 on a 900 px
     	// screen is 450 px wide, past the red mark.
     	Rect recTex = new Rect(0, Screen.width/3,(Screen.width/maxRozm)*myRozm,Screen.width/2);
      	GUI.DrawTexture(recTex,tex,ScaleMode.StretchToFill,true, 0);
      	
      	
     if(flagaSiatka)
     {
     // Clamped before use and grown by 3 per OnGUI call, so the button slides in until it is half
     // the width inside the corner. OnGUI can run more than once per frame, so the speed also
     // depends on GUI events.
     if(i > Screen.width/2) i = Screen.width/2;
     if(j > Screen.width/2) j = Screen.width/2;
     
     Rect recTexR = new Rect(Screen.width-i, Screen.height-j,Screen.width/2, Screen.width/2);
      	
      	i +=3;
      	j +=3;
      	
      	
      	// Pressing clears the caption so a new fish can be tapped, refreshes the scores and starts
      	// Wypusc.
      	if(GUI.Button(recTexR, texR))
      	{
      	i = 0;
      	j = 0;
      	
      	newRekord = null;
      	tex = null;
      	napis = null;
      	StartCoroutine( Stoper.GetComponent<HSController>().getScores("scores", "last"+Menu.aktualnyLewel.ToString(), Localization.playerName));
      	StartCoroutine(Wypusc());
      	}
      }
      
      }
     
}
}
