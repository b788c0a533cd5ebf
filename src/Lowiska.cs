/*
 * Draws a venue-selection screen and starts the chosen venue's scene. Start localizes the strings,
 * raises the unlocked level and, when the static info flag is set, preselects the venue for the
 * current level. OnGUI branches on wybor: while it is null it draws the venue list; otherwise it
 * draws a detail page from the wopis, wwpisowe, wnrlowiska, puchar, logo and link fields, which
 * are copied from the parallel arrays at one index. WczytajText fills the page text
 * asynchronously. Entering a venue charges only the gap between its fee and Localization.kupione,
 * saves both values to PlayerPrefs and loads the scene, while SprawdzanieFoo raises the unlock
 * level from purchase flags.
 */
using UnityEngine;
using System;
using System.Collections;

public class Lowiska : MonoBehaviour {
	
	/// <summary>
	/// Grows every time a venue row is drawn in OnGUI until it reaches the screen width (dol: the
	/// height), so the rows expand in from a small size.
	/// </summary>
	private float bok;
	private float dol;
	
	public Texture tlo;
	public Texture [] pucharLowiska;
	public Texture sakiewka;
	public Texture cofnijTex;
	public Texture tapjoy;
	
	public Texture strzalka;
	public Texture visa;
	
	/// <summary>
	/// Parallel arrays indexed by venue: OnGUI reads nrLowiska, myOpisy, wpisowe, pucharLowiska,
	/// logoLowiska and linkLowiska at the same i up to myLowiska.Length, so each must be at least
	/// that long.
	/// </summary>
	public Texture[] myLowiska;
	
	/// <summary>
	/// Level number of each venue. Start takes the first entry not below the current level, so the
	/// entries are expected in ascending order.
	/// </summary>
	public int[] nrLowiska;
	
	public Texture[] logoLowiska;
	/// <summary>
	/// Fallback for the logo button when a venue's linkLowiska entry is null or empty.
	/// </summary>
	public string linkZastepczy;
	public string[] linkLowiska;
	
	public string[] myOpisy;
	/// <summary>
	/// Entry fee per venue. It is compared with Localization.kupione, the highest fee already paid,
	/// so moving up a tier costs only the difference.
	/// </summary>
	public float[] wpisowe;
	private float masaWz;
	private float masa;
	
	/// <summary>
	/// When set before this scene starts, Start opens the detail page for the current level
	/// directly and clears the flag.
	/// </summary>
	[NonSerialized]
	public static bool info;
	/// <summary>
	/// Highest unlocked level. It is static, so it survives scene loads. Venues with a higher
	/// nrLowiska are greyed out and refuse to start.
	/// </summary>
	[NonSerialized]
	public static int dostepnyLewel;

	/// <summary>
	/// Message for the player. An empty string hides the detail-page dialog and brings back its
	/// start button.
	/// </summary>
	private string komunikat;

	public GUISkin skin1;
	public GUISkin skin2;
	public GUISkin skin3;
	public GUISkin skin4;
	public GUISkin skin5;

	/// <summary>
	/// Selected venue texture; null means the list view is shown.
	/// </summary>
	private Texture wybor;
	
	private Texture logo;
	private string link;
	private string text;
	
	private Texture puchar;

	
	/// <summary>
	/// Copies of the selected venue's entries. wnrlowiska is also the scene build index, the
	/// PlayerPrefs key of the local record and the store item selector.
	/// </summary>
	private string wopis;
	private float wwpisowe;
	private int wnrlowiska;
	
	private AudioClip kasa;
	
	/// <summary>
	/// Polish defaults, which Start replaces for other system languages. potrzebujesz gets the
	/// missing amount appended when shown.
	/// </summary>
	private string potrzebujesz = "Potrzebujesz na wpisowe\njeszcze $FA ";
	private string najlepsi = "Najlepsi na ";
	private string popraw = "Popraw własny REKORD ";
	private string niezaliczyles = "Nie zaliczyłeś poprzedniego poziomu";
	private string zlow = "Złów więcej ryb";
	private string testuj = "Testuj i zarabiaj";
	private string zaplac = "Zapłać i kontynuuj";
	
	private int FA;

	string path;
	
	// Use this for initialization
	
	public void Start () {
		
		path = Application.streamingAssetsPath;
		
		// Coin sound, played whenever money is credited or charged.
		kasa = UnityEngine.Resources.Load("kasa", typeof(AudioClip)) as AudioClip;
		
		// Applies purchase flags before anything is drawn. It can only raise dostepnyLewel and may
		// set kupione.
		SprawdzanieFoo();
			                           
		// Each branch overwrites the first five descriptions and all seven prompts, so myOpisy
		// needs at least five entries. Polish keeps the defaults, and any language without its own
		// branch gets English.
		if(Application.systemLanguage.ToString()=="Russian")
		{
			myOpisy[0] = "Поймать мерную жереха в 20минут, а второй на другом сайте";
			myOpisy[1] = "Поймать мерную щуку в 20 минут. Стартовый взнос: 25 $FА";
			myOpisy[2] = "Поймать одномерное бельмо на каждой из двух точках. Стартовый взнос: 50 $FA";
			myOpisy[3] = "Поймать мерную сумму. Стартовый взнос: 100 $FA";
			myOpisy[4] = "Экспедиция в трески. Только для бай-ином 200 $FA";
			
			potrzebujesz = "Вам нужно больше\n $FA ";
			najlepsi = "Лучший на ";
			popraw = "Правильное собственный рекорд";
			niezaliczyles = "Не удалось предыдущий уровень";
			zlow = "Поймать больше рыбы";
			testuj = "Проверьте и зарабатывать деньги";
			zaplac = "Обратите и продолжить";
		}
		else if(Application.systemLanguage.ToString()=="German")
		{
			myOpisy[0] = "Fangen eindimensionalen Rapfen in 20Min. und die zweite an der nächsten Stelle";
			myOpisy[1] = "Fangen dimensionalen Hecht in 20min. Startgebühr: 25 $ FA";
			myOpisy[2] = "Fangen Sie die eindimensionale Zander auf jeder der beiden Stellen. Startgeld: 50 $FA";
			myOpisy[3] = "Fangen dimensionalen Summe. Startgeld: 100 $FA";
			myOpisy[4] = "Expedition nach dem Kabeljau. Nur für Buy-in: 200 $FA";
			
			potrzebujesz = "Sie benötigen\n weitere $FA ";
			najlepsi = "Die beste auf dem ";
			popraw = "Richtig eigenen Rekord";
			niezaliczyles = "Fehler der vorherigen Ebene";
			zlow = "Mehr Fische fangen";
			testuj = "Testen und Geld verdienen";
			zaplac = "Bezahlt und das Spiel";
		}
		else if(Application.systemLanguage.ToString()=="French")
		{
			myOpisy[0] = "Catch asp dimensions en 20minutes et la seconde à l'endroit suivant";
			myOpisy[1] = "Catch brochet dimensions en 20min. Frais d'inscription: 25 $FA";
			myOpisy[2] = "Attrapez un doré sur chacun des deux sites. Frais d'inscription: 50 $FA";
			myOpisy[3] = "Catch somme dimensionnelle. Frais d'inscription: 100 $FA";
			myOpisy[4] = "Expédition à la morue. Seulement pour les buy-in: 200 $FA";
			
			
			
			potrzebujesz = "Vous besoin d'un \nautre $FA ";
			najlepsi = "Le meilleur de la ";
			popraw = "Corrigez propre record";
			niezaliczyles = "Échec au niveau précédent";
			zlow = "Attraper plus de poissons";
			testuj = "Testez et gagner de l'argent";
			zaplac = "Payer et continuer";
		}
		else if(Application.systemLanguage.ToString()=="Spanish")
		{
			myOpisy[0] = "Atrapa leuciscus dimensional en 20 minutos y el segundo al siguiente lugar";
			myOpisy[1] = "Atrapa lucio dimensional en 20min. Precio de la entrada: 25 $FA";
			myOpisy[2] = "Atrapa un leucoma en cada uno de los dos puntos. Precio de la entrada: 50 $FA";
			myOpisy[3] = "Atrapa siluro dimensional. Precio de la entrada: 100 $FA";
			myOpisy[4] = "Expedición al bacalao. Sólo para el buy-in: 200 $FA";
			
			
			potrzebujesz = "Usted necesita \notros $FA ";
			najlepsi = "El mejor de la ";
			popraw = "Registro propio correcta";
			niezaliczyles = "Falló el nivel anterior";
			zlow = "Capturar más peces";
			testuj = "Pruebe y ganar dinero";
			zaplac = "Pagar y continuar";
		}
		else if(Application.systemLanguage.ToString()=="Italian")
		{
			myOpisy[0] = "Cattura asp dimensionale in 20 minuti e il secondo per il posto accanto";
			myOpisy[1] = "Catturare lucci dimensionale in 20min. Quota di iscrizione: 25 $FA";
			myOpisy[2] = "Prendere uno glaucomi su ciascuno dei due punti. Quota di iscrizione: 50 $FA";
			myOpisy[3] = "Cattura somma dimensionale. Quota di iscrizione: 100 $FA";
			myOpisy[4] = "Spedizione al cod. Solo per buy-in: 200 $FA";
			
			potrzebujesz = "Hai bisogno di \nmaggiori $FA ";
			najlepsi = "Il migliore della ";
			popraw = "Corretto proprio record";
			niezaliczyles = "Impossibile livello precedente";
			zlow = "Catturare più pesci";
			testuj = "Testare e guadagnare soldi";
			zaplac = "Pay e continuare";
		}
		else if(Application.systemLanguage.ToString()=="Dutch")
		{
			myOpisy[0] = "Pak dimensionale asp in 20min en de tweede naar de volgende plaats";
			myOpisy[1] = "Pak dimensionale snoek in 20min.Entry kosten: 25 $FA";
			myOpisy[2] = "Vang 1 dimensionale zander op elk van de twee plaatsen. Inschrijfgeld: 50 $FA";
			myOpisy[3] = "Pak dimensionale meerval Inschrijfgeld: 100 $FA";
			myOpisy[4] = "Expeditie naar kabeljauw Alleen voor buy-in: 200 $FA";
			
			potrzebujesz = "Wil je op de koop\nmeer $FA ";
			najlepsi = "The best in";
			popraw = "Verbeter uw eigen record";
			niezaliczyles = "Mislukt het vorige niveau";
			zlow = "Meer vis te vangen";
			testuj = "Test en verdien geld";
			zaplac = "Betalen en doorgaan";
		}
		else if(Application.systemLanguage.ToString()=="Portuguese")
		{
			myOpisy[0] = "Pegar asp dimensional em 20min eo segundo para o próximo lugar";
			myOpisy[1] = "Pegar pique dimensional em 20min.Taxa de entrada: 25 $FA";
			myOpisy[2] = "Pegar um zander dimensional em cada um dos dois pontos. Taxa de inscrição: 50 $FA";
			myOpisy[3] = "Pegar o peixe-gato dimensional. Taxa de inscrição: 100 $FA";
			myOpisy[4] = "Expedição ao bacalhau. Apenas para o buy-in: 200 $FA";
			
			potrzebujesz = "Precisa na compra \n mais $FA";
			najlepsi = "O melhor em ";
			popraw = "Corrija seu próprio RECORDE";
			niezaliczyles = "Falha ao nível anterior";
			zlow = "Pegar mais peixe";
			testuj = "Teste e ganhar";
			zaplac = "Pague e continuar";
		}
		else if(Application.systemLanguage.ToString()!="Polish")
		{
			myOpisy[0] = "Catch dimensional asp in 20min. and the second to the next place";
			myOpisy[1] = "Catch dimensional pike in 20min.Entry fee: 25 $FA";
			myOpisy[2] = "Catch 1 dimensional zander on each of the two spots. Entry fee: 50 $FA";
			myOpisy[3] = "Catch dimensional catfish. Entry fee: 100 $FA";
			myOpisy[4] = "Expedition to cod. Only for buy-in: 200 $FA";
			
			potrzebujesz = "Need on the buy\n more $FA ";
			najlepsi = "The best in ";
			popraw = "Correct your own RECORD";
			niezaliczyles = "Failed the previous level";
			zlow = "Catch More Fish";
			testuj = "Test and earn";
			zaplac = "Pay and continue";
		}
		
		// Keeps dostepnyLewel at least at the level already reached; it is never lowered here.
		if(dostepnyLewel<Menu.aktualnyLewel) 
			dostepnyLewel = Menu.aktualnyLewel;
		
		
		if(info)
		{
		
			// Example: nrLowiska {1,3,4} and current level 2. At i=1 the entry 3 is at least 2 and
			// greater, so i drops to 0 and venue 0 is shown, with wnrlowiska = 2, the current
			// level rather than the entry. If no entry reaches the level, the last pass opens the
			// URL instead and info stays set.
			for(int i=0; i< nrLowiska.Length; i++)
			{
					
					
					if(nrLowiska[i]>=Menu.aktualnyLewel)
					{
						
						
						// The first entry with a level above the current one means the current
						// level sits between entries, so the previous index is used. A level
						// below the first entry keeps the first one.
						if(nrLowiska[i]>Menu.aktualnyLewel && i>0) i--;
						
						wnrlowiska = Menu.aktualnyLewel;
						
						wybor = myLowiska[i];
						
						// An empty description leaves the previous wopis in place.
						if(!String.IsNullOrEmpty(myOpisy[i])) wopis = myOpisy[i];
						wwpisowe = wpisowe[i];
						
						// UnityEngine.Object converts to false when null or destroyed, so a
						// missing trophy yields null and hides the start block on the detail page.
						if(pucharLowiska[i]) puchar = pucharLowiska[i];
						else puchar = null;
						
						if(logoLowiska[i]) 
						{
							logo = logoLowiska[i];
						}
						else logo = null;
						
						if(!String.IsNullOrEmpty(linkLowiska[i])) 
						{
							link = linkLowiska[i];
						}
						else link = linkZastepczy;
						
						
						// The text arrives later, and the detail page shows no text area until
						// then.
						StartCoroutine(WczytajText());
						info = false;
						break;
					}
					
					if(i>=nrLowiska.Length-1) Application.OpenURL("http://www.youtube.com/embed/9Nl0c7iprB0?rel=0");
			}
		}

	
		
		// Swaps each skin's font for a same-named larger one. Above 1600 px the second block runs
		// too and overrides with Fonts2, so the names must exist in both folders.
		if(Screen.height>800)
		{
			skin1.font = (Font)Resources.Load("Fonts/" + skin1.font.name, typeof(Font));
			skin2.font = (Font)Resources.Load("Fonts/" + skin2.font.name, typeof(Font));
			skin3.font = (Font)Resources.Load("Fonts/" + skin3.font.name, typeof(Font));
			skin4.font = (Font)Resources.Load("Fonts/" + skin4.font.name, typeof(Font));
			skin5.font = (Font)Resources.Load("Fonts/" + skin5.font.name, typeof(Font));
		}
		
		if(Screen.height>1600)
		{
			skin1.font = (Font)Resources.Load("Fonts2/" + skin1.font.name, typeof(Font));
			skin2.font = (Font)Resources.Load("Fonts2/" + skin2.font.name, typeof(Font));
			skin3.font = (Font)Resources.Load("Fonts2/" + skin3.font.name, typeof(Font));
			skin4.font = (Font)Resources.Load("Fonts2/" + skin4.font.name, typeof(Font));
			skin5.font = (Font)Resources.Load("Fonts2/" + skin5.font.name, typeof(Font));
		}
	}
	

	public void OnGUI() {
		GUI.skin = skin1;

		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), tlo);	
		
		// The purse grows with the balance. Example: width 1000 and waluta 40 give a 220 px
		// square.
		Rect sakiewkaPos = new Rect(Screen.width/3, 0, Screen.width/5+Localization.waluta/2, Screen.width/5+Localization.waluta/2);
		GUI.DrawTexture(sakiewkaPos, sakiewka);
		GUI.Label(sakiewkaPos, Localization.waluta.ToString("0.00"));
		
		// List view: back button, reward button and one row per venue.
		if(!wybor)
		{
						
			GUI.skin = skin2;
			if(Input.GetKeyDown("escape") || GUI.Button(new Rect(0,0,Screen.width/5,Screen.width/5), cofnijTex))
				Application.LoadLevel("Menu");	
				
		
			// Blinks, visible for 1 s of every 1.5 s. A click credits Foo.kasaRek, plays the coin
			// sound, zeroes it and saves the new balance.
			if(Foo.kasaRek!=0)
			{
				if ((Time.time %1.5f) < 1)
				{
					if(GUI.Button(new Rect(Screen.width-2*Screen.width/5,0,2*Screen.width/5,Screen.width/5), new GUIContent((Foo.kasaRek).ToString("0") + " $FA", tapjoy)))
					{
						Localization.waluta += Foo.kasaRek;
						audio.clip = kasa;
						audio.Play();
						Foo.kasaRek = 0;
						
						PlayerPrefs.SetFloat ("waluta", Localization.waluta);
					}
				}
			}
			
			GUI.skin = skin1;
			
			// Row i starts at (i+1)·H/(n+1), so the top slot stays free for komunikat. Example: H
			// 1200 and five venues give rows at 200, 400, … up to 1000, each at most 200 high.
			for(int i=0; i<myLowiska.Length; i++)
			{		

				if(myLowiska[i])
				{
				
					// This runs once per drawn venue in every OnGUI call, so more venues make the
					// grow animation finish sooner.
					if(bok < Screen.width) 
					{
						bok = bok+1;
						bok = bok*1.01f;
					}
					else bok = Screen.width;
					
					if(dol < Screen.height) 
					{
						dol = dol+1;
						dol = dol*1.01f;
					}
					else dol = Screen.height;
			
				
					// The image button fills the left third once bok reaches the width; the
					// description button beside it takes the other two thirds.
					Rect pos = new Rect(0,Screen.height/(myLowiska.Length+1) + i*Screen.height/(myLowiska.Length+1),bok/3,dol/(myLowiska.Length+1));
				
					Texture im = myLowiska[i];
					
					
					if(!String.IsNullOrEmpty(myOpisy[i]))
					{
						
						Rect pos2 = new Rect(Screen.width/3,Screen.height/(myOpisy.Length+1) + i*Screen.height/(myOpisy.Length+1), bok*2/3,dol/(myOpisy.Length+1));
						
						string text = myOpisy[i];
						
						// Greys out a venue when its level is above dostepnyLewel or when the
						// balance cannot cover the gap between the fee and what was already paid
						// (Localization.kupione). Example: fee 100, kupione 50, waluta 30 means 20 is
						// missing, so the button is drawn at half alpha.
						if(!(wpisowe[i]<=Localization.kupione) && (Localization.waluta<wpisowe[i]-Localization.kupione) || nrLowiska[i] > dostepnyLewel)
						{

							Color color = GUI.color;
							color.a = 0.5f;
							GUI.color = color;
						}
						else
						{
							Color color = GUI.color;
							color.a = 1.0f;
							GUI.color = color;
						}

						// Three outcomes: locked gives niezaliczyles, short of money gives the
						// missing amount, otherwise it pays and starts. Example: fee 50, kupione
						// 25, waluta 60 charges 25, leaving waluta 35 and kupione 50.
						if(GUI.Button(pos2, new GUIContent(text, pucharLowiska[i])))
						{
							if(nrLowiska[i] > dostepnyLewel) komunikat = niezaliczyles;
							else if(!(wpisowe[i]<=Localization.kupione) && (Localization.waluta<wpisowe[i]-Localization.kupione)) 
								komunikat = (potrzebujesz + (wpisowe[i] - Localization.kupione - Localization.waluta).ToString("0.0"));
							else
							{
								// A fee at or below kupione is already covered, so the venue
								// starts free with no sound.
								if(wpisowe[i]>Localization.kupione)
								{
									Localization.waluta -= (wpisowe[i] - Localization.kupione);
									Localization.kupione = wpisowe[i];
									
									PlayerPrefs.SetFloat ("kupione", Localization.kupione);
									PlayerPrefs.SetFloat ("waluta", Localization.waluta);
									
									
									audio.clip = kasa;
									audio.Play();
								}
								
								// Static state for the venue scene is set before the load, since
								// LoadLevel replaces this scene.
								Menu.startTime = Time.time;
								TimeTime.czekajInfo = true;
								
								bolen.zaliczone = false;
								
								// Here the scene is chosen by texture name, while the detail page
								// loads by wnrlowiska build index.
								Application.LoadLevel(myLowiska[i].name);
								
								komunikat = String.Empty;
							}
						}		
					}
					
					GUI.skin = skin3;
					// Drawn once per venue row with the same text, so it appears as a single
					// label.
					GUI.Label(new Rect(0,0,Screen.width,Screen.height/(myOpisy.Length+1)), komunikat);
					
					GUI.skin = skin1;

					// Selecting switches to the detail view on the next OnGUI. Unlike Start, wopis
					// is copied even when empty, and wnrlowiska is the venue's own level.
					if(GUI.Button(pos, new GUIContent(myLowiska[i].name, im)))
					{
						
						komunikat = String.Empty;
						
						wybor = myLowiska[i];
						wopis = myOpisy[i];
						wwpisowe = wpisowe[i];
						wnrlowiska = nrLowiska[i];
						
						if(pucharLowiska[i]) puchar = pucharLowiska[i];
						else puchar = null;
						
						if(logoLowiska[i]) 
						{
							logo = logoLowiska[i];
						}
						else logo = null;
						
						if(!String.IsNullOrEmpty(linkLowiska[i])) 
						{
							link = linkLowiska[i];
						}
						else link = linkZastepczy;
						
						StartCoroutine(WczytajText());

						// The board name is "last" or "best" plus the level number, chosen by
						// Localization.pojedynek. The result is read later through
						// HSController.formText.
						if(Localization.pojedynek) StartCoroutine(((HSController)GetComponent(typeof(HSController))).getScores("scores", "last" + wnrlowiska, String.Empty));
						else StartCoroutine(((HSController)GetComponent(typeof(HSController))).getScores("scores", "best" + wnrlowiska, String.Empty));
					}

				}
				
			}
		}
		else
		{
			// Detail view: square venue image on top, text below, optional logo link and back
			// button.
			GUI.skin = skin2;
			Texture im = wybor;
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.width), im);
			
			
			// Records and the start button appear only for venues that have a trophy texture.
			if(puchar)
			{
				// Server text takes precedence. Otherwise the local record stored under the level
				// number is shown, and 0 counts as no record.
				if(!String.IsNullOrEmpty(((HSController)GetComponent(typeof(HSController))).formText) && String.IsNullOrEmpty(komunikat))
				{
					GUI.skin = skin4;
					GUI.Label(new Rect(Screen.width/7,5,5*Screen.width/7,Screen.width/16), najlepsi + im.name);
					
					GUI.skin = skin5;
					
					GUI.Label(new Rect(Screen.width/7,5,5*Screen.width/7,11*Screen.width/16), ((HSController)GetComponent(typeof(HSController))).formText);
				}
				else if(PlayerPrefs.GetFloat (wnrlowiska.ToString())!=0)
				{
					GUI.skin = skin4;
					GUI.Label(new Rect(Screen.width/7,Screen.width/3,5*Screen.width/7,Screen.width/16), popraw);
					
					GUI.skin = skin5;
					GUI.Label(new Rect(Screen.width/7,Screen.width/3,5*Screen.width/7,2*Screen.width/16), "\n" + wybor.name + " " + PlayerPrefs.GetFloat(wnrlowiska.ToString()).ToString("0.00"));
				}
				
				
				
				GUI.skin = skin2;		
				// With exactly zero balance, the arrow blinks for one second of every two over the
				// image.
				if(Localization.waluta == 0 && (Time.time %2 ) < 1 && strzalka && String.IsNullOrEmpty(komunikat))
				{
					GUI.DrawTexture(new Rect(Screen.width/2-Screen.width/10,Screen.width/2 - Screen.width/5,Screen.width/5,Screen.width/5), strzalka);	
				}
			
				// The button is hidden while a message is shown, so the dialog below has to be
				// dismissed first. The checks and charging match the list view.
				if(String.IsNullOrEmpty(komunikat) && GUI.Button(new Rect(0,Screen.width/2,Screen.width,Screen.width/2), new GUIContent(wopis, puchar)))
				{
					if(wnrlowiska > dostepnyLewel) komunikat = niezaliczyles;
					else if(!(wwpisowe<=Localization.kupione) && (Localization.waluta<wwpisowe-Localization.kupione)) 
						komunikat = (potrzebujesz + (wwpisowe - Localization.kupione - Localization.waluta).ToString("0.0"));
					else
					{
						if(wwpisowe>Localization.kupione)
						{
							Localization.waluta -= (wwpisowe - Localization.kupione);
							Localization.kupione = wwpisowe;
						
							PlayerPrefs.SetFloat ("kupione", Localization.kupione);
							PlayerPrefs.SetFloat ("waluta", Localization.waluta);
							
							audio.clip = kasa;
							audio.Play();
						}
						
						Menu.startTime = Time.time;
						TimeTime.czekajInfo = true;
						
						bolen.zaliczone = false;
						
						Foo.muza.volume = 0.5f;
						
						// The int overload loads by build index, so venue level numbers must match
						// the scene order in the build.
						Application.LoadLevel(wnrlowiska);
						komunikat = String.Empty;
					}
				}
			
				
					
			}

					
			GUI.skin = skin2;		
			
			if(logo)
			{
				if(GUI.Button(new Rect(Screen.width-Screen.width/5, 0, Screen.width/5, Screen.width/5), logo)) Application.OpenURL(link);
			}
			
			// A click on back clears the selection, and the else branch keeps the text and dialog
			// from drawing in that same frame.
			if(GUI.Button(new Rect(0,0,Screen.width/5,Screen.width/5), cofnijTex))
	 		{
				wybor = null;
				komunikat = String.Empty;
			}

			else
			{
			
				GUI.skin = skin1;
				
				// Fills the area below the width-sized image down to the screen bottom.
				if(!String.IsNullOrEmpty(text))
					GUI.TextArea(new Rect(0, Screen.width, Screen.width, Screen.height-Screen.width), text);
				
				GUI.skin = skin3;
				
				if(!String.IsNullOrEmpty(komunikat))
				{
				
					// Only levels 4, 5, 7 and 9 have a store product. For the others opisProduktu
					// stays null and the label is empty.
					string opisProduktu = null;
					
					if(wnrlowiska == 4) opisProduktu = Soomla.Store.PhyreAssets.BOSZKOWO.Description;
					if(wnrlowiska == 5) opisProduktu = Soomla.Store.PhyreAssets.SOLA.Description;
					if(wnrlowiska == 7) opisProduktu = Soomla.Store.PhyreAssets.EBRO.Description;
					if(wnrlowiska == 9) opisProduktu = Soomla.Store.PhyreAssets.BALTYK.Description;
				
					GUI.Box(new Rect(Screen.width/5,5,3*Screen.width/5,5*Screen.width/5-5), komunikat);
					GUI.Label(new Rect(Screen.width/5,4*Screen.width/5,3*Screen.width/5,Screen.width/5), opisProduktu);

					// Returns to the list and clears the message.
					if(GUI.Button(new Rect(Screen.width/5,Screen.width/5,3*Screen.width/5,Screen.width/5), new GUIContent(zlow,cofnijTex)))
					{
						komunikat = String.Empty;
						wybor = null;
					}
					else
					{
					
						// While Foo.videoR is set, a click swaps it for Foo.video, and the button
						// then disappears.
						if(Foo.videoR)
						{
							if(GUI.Button(new Rect(Screen.width/5,2*Screen.width/5,3*Screen.width/5,Screen.width/5), new GUIContent(testuj,tapjoy)))
							{
								Foo.videoR = false;
								Foo.video = true;
								
								Debug.Log("Admob video start z sklep-------------");
			                       
								
							}
						}
					
						// Buys the product tied to the current level (4, 5, 7 or 9), reapplies the
						// purchase flags and returns to the menu scene.
						if(GUI.Button(new Rect(Screen.width/5,3*Screen.width/5,3*Screen.width/5,Screen.width/5), new GUIContent(zaplac,visa)))
						{
							if(wnrlowiska == 4) Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.BOSZKOWO.ItemId);
							if(wnrlowiska == 5) Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.SOLA.ItemId);
							if(wnrlowiska == 7) Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.EBRO.ItemId);
							if(wnrlowiska == 9) Soomla.Store.StoreInventory.BuyItem(Soomla.Store.PhyreAssets.BALTYK.ItemId);
						
							SprawdzanieFoo();
							
							Application.LoadLevel("Menu");
						}
					}


				}
			}
			
		
		}


		
	}


	/// <summary>
	/// Builds the path to "&lt;venue name&gt;&lt;language code&gt;.txt" inside the app's packed
	/// assets. Polish gets no code and any other language without a branch gets "en". Example: a
	/// venue texture named "Lake" in German gives ".../assets/Lakede.txt".
	/// </summary>
	public IEnumerator WczytajText()
	{
		string la = String.Empty;
		
		if(Application.systemLanguage.ToString()=="Russian") la = "ru";
		else if(Application.systemLanguage.ToString()=="German") la = "de";
		else if(Application.systemLanguage.ToString()=="Spanish") la = "es";
		else if(Application.systemLanguage.ToString()=="Italian") la = "it";
		else if(Application.systemLanguage.ToString()=="French") la = "fr";
		else if(Application.systemLanguage.ToString()=="Dutch") la = "nd";
		else if(Application.systemLanguage.ToString()=="Portuguese") la = "pt";
		else if(Application.systemLanguage.ToString()!="Polish") la = "en";
		
		string url = "jar:file://" + Application.dataPath + "!/assets" + "/" + wybor.name + la + ".txt";
			
		// EscapeUriString turns characters such as spaces in texture names into percent escapes so
		// WWW accepts the URL.
		url = Uri.EscapeUriString(url);
		
		WWW www = new WWW(url);
		// Suspends until the request finishes; only then is text assigned.
		yield return www;
		text = www.text;
	}
	
	/// <summary>
	/// Unless Foo.wyzerowana is set, each purchase flag raises dostepnyLewel to its venue level and
	/// sets kupione to that tier's fee. The checks run in ascending order. Example: Sola and Ebro
	/// set with dostepnyLewel 3 gives 5/50, then 7/100. kupione changes only when the level is
	/// raised, and this method does not save it to PlayerPrefs.
	/// </summary>
	public void SprawdzanieFoo()
	{
		if(!Foo.wyzerowana)
		{
			if(Foo.Boszkowo && dostepnyLewel < 4)
			{
				dostepnyLewel = 4;
				Localization.kupione = 25;
			}
			if(Foo.Sola && dostepnyLewel < 5) 
			{
				dostepnyLewel = 5;
				Localization.kupione = 50;
			}
			if(Foo.Ebro && dostepnyLewel < 7)
			{
				dostepnyLewel = 7;
				Localization.kupione = 100;
			}
			if(Foo.Baltyk && dostepnyLewel < 9)
			{
				dostepnyLewel = 9;
				Localization.kupione = 200;
			}
		}

	}
	
}
