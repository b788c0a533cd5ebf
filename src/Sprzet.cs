/// <summary>
/// Runs a selection screen for Przyneta objects. Start rebuilds them from the shared static string
/// mySprzet, which holds alternating name and mass tokens, and then clears it; if the string is
/// null, it loads the sklep scene instead. Ustaw and Zapisz lay the objects out in the scene and
/// write them back into mySprzet. While flagaGUIsprzet is true, OnGUI first lists the objects as
/// buttons. For the chosen one it then shows skutecznosc bars, a size button, and a text loaded by
/// the WczytajText coroutine; the size button hands the mass to Przyneta and closes the screen.
/// </summary>
[System.Serializable]
public class Sprzet : UnityEngine.MonoBehaviour
{
	public bool flagaGUIsprzet;
	public UnityEngine.Texture tlo;
	public UnityEngine.Texture cofnijTex;
	public UnityEngine.Texture strzalka;
	public UnityEngine.GameObject[] myPrzynety;
	/// <summary>
	/// masaWz is the stored mass of the chosen object and masa the working copy shown and applied;
	/// rozmiar is derived from masa every frame in Update.
	/// </summary>
	private float masaWz;
	private float masa;
	private float rozmiar;
	public UnityEngine.GUISkin skin1;
	public UnityEngine.GUISkin skin2;
	public UnityEngine.GUISkin skin3;
	private UnityEngine.GameObject wybor;
	private UnityScript.Lang.Array newArray;
	private string text;
	public UnityEngine.GUISkin skinBolen;
	public UnityEngine.GUISkin skinOkon;
	public UnityEngine.GUISkin skinSandacz;
	public UnityEngine.GUISkin skinSum;
	public UnityEngine.GUISkin skinSzczupak;
	private UnityEngine.Vector3 skalaWzor;
	private UnityEngine.GameObject Stoper;
	/// <summary>
	/// Polish defaults; Start overrides both for the languages it checks and uses English for any
	/// other non-Polish language.
	/// </summary>
	private string sklasyfikowany = "Zostałeś sklasyfikowany";
	private string lider = "Lider zawodów";
	private bool reklama = true;
	/// <summary>
	/// Height of the formText label in sixteenths of screen width: 3 when Localization.pojedynek is
	/// set, otherwise 2.
	/// </summary>
	private int wysLabela = 2;
	[System.NonSerialized]
	public static string mySprzet = "Twister,0.05,Twister,0.07,Twister,0.1 ";

	public virtual void  Start (){
		if (Localization.pojedynek) {
			wysLabela = 3;
		} else {
			wysLabela = 2;
		}
		
		if (UnityEngine.Application.systemLanguage.ToString() == "Russian") {
			sklasyfikowany = "Вы классифицируются";
			lider = "Лидер конкурса";
		} else {
			if (UnityEngine.Application.systemLanguage.ToString() == "German") {
				sklasyfikowany = "Sie klassifiziert";
				lider = "Leiter des Wettbewerbs";
			} else {
				if (UnityEngine.Application.systemLanguage.ToString() == "French") {
					sklasyfikowany = "Vous avez été classé";
					lider = "Leader de la compétition";
				} else if (UnityEngine.Application.systemLanguage.ToString() == "Spanish") {
					sklasyfikowany = "Usted ha sido clasificada";
					lider = "Líder de la competencia";
				} else {
					if (UnityEngine.Application.systemLanguage.ToString() == "Italian") {
						sklasyfikowany = "Sei stato classificato";
						lider = "Leader al concorso";
					} else {
						if (UnityEngine.Application.systemLanguage.ToString() == "Dutch") {
							sklasyfikowany = "U bent ingedeeld";
							lider = "Leider van de concurrentie";
						} else {
							if (UnityEngine.Application.systemLanguage.ToString() == "Portuguese") {
								sklasyfikowany = "Você foi classificado";
								lider = "Líder da competição";
							} else {
								if (UnityEngine.Application.systemLanguage.ToString() != "Polish") {
									sklasyfikowany = "You have been classified";
									lider = "Leader of the competition";
								}
							}
						}
					}
				}
			}
		}
		
		Stoper = UnityEngine.GameObject.Find("Stoper");
		
		// Worked example with the default string: splitting gives 6 tokens, the last being "0.1 ",
		// and the loop stops before index 5 is read as a name. So a=0,2,4 read names and a=1,3,5
		// read masses, filling slots 0, 1 and 2.
		if (Sprzet.mySprzet != null) {
			this.newArray = this.unpack(Sprzet.mySprzet, ",");
			for (var a = 0; a < this.newArray.length - 1; a++) {
				// Loads the prefab named by the token from Resources under Przynety; myPrzynety
				// must already have a slot for every pair.
				UnityEngine.GameObject obj = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Przynety/" + this.newArray[a]));
				obj.name = System.Convert.ToString(this.newArray[a]);
				// Moves to the mass token; together with the loop's own increment, each pass
				// consumes one name and one mass.
				a += 1;
				(((Przyneta) obj.GetComponent(typeof(Przyneta)))).masaPrzynetyWz = float.Parse(System.Convert.ToString(this.newArray[a]), System.Globalization.CultureInfo.InvariantCulture);
				// a is odd here, so a / 2 maps 1, 3, 5 to slots 0, 1, 2.
				this.myPrzynety[a / 2] = obj;
				// Scale factor is mass + 0.9, so 0.1 keeps the prefab size and 0.05 shrinks it to
				// 0.95.
				var skala = (((Przyneta) this.myPrzynety[a / 2].GetComponent(typeof(Przyneta)))).masaPrzynetyWz - 0.1f;
				skala = (skala * 1) + 1;
				this.myPrzynety[a / 2].transform.localScale *= skala;
			}
			// Cleared after parsing; Ustaw below calls Zapisz, which rebuilds it from the objects
			// now in the slots.
			Sprzet.mySprzet = null;
		} else {
			UnityEngine.Application.LoadLevel("sklep");
		}
		
		this.Ustaw();
		// Taller screens swap each skin font for the same-named font under Fonts. Above 1600
		// pixels both blocks run and the Fonts2 version wins, which relies on the names matching
		// across both folders.
		if (UnityEngine.Screen.height > 800) {
			this.skin1.font = ((UnityEngine.Font) UnityEngine.Resources.Load("Fonts/" + this.skin1.font.name, typeof(UnityEngine.Font)));
			this.skin2.font = ((UnityEngine.Font) UnityEngine.Resources.Load("Fonts/" + this.skin2.font.name, typeof(UnityEngine.Font)));
			this.skin3.font = ((UnityEngine.Font) UnityEngine.Resources.Load("Fonts/" + this.skin3.font.name, typeof(UnityEngine.Font)));
		}
		
		if (UnityEngine.Screen.height > 1600) {
			this.skin1.font = ((UnityEngine.Font) UnityEngine.Resources.Load("Fonts2/" + this.skin1.font.name, typeof(UnityEngine.Font)));
			this.skin2.font = ((UnityEngine.Font) UnityEngine.Resources.Load("Fonts2/" + this.skin2.font.name, typeof(UnityEngine.Font)));
			this.skin3.font = ((UnityEngine.Font) UnityEngine.Resources.Load("Fonts2/" + this.skin3.font.name, typeof(UnityEngine.Font)));
		}
	}

	public virtual UnityScript.Lang.Array unpack ( string str ,  string delimiter  ){
		// Regex.Split treats delimiter as a pattern; a plain comma matches literally.
		return new UnityScript.Lang.Array(System.Text.RegularExpressions.Regex.Split(str, delimiter));
	}

	public virtual void  Update (){
		// Maps masa so that 0.1 gives 1; for example, 0.05 gives sqrt(0.75), about 0.87. This
		// scales the size button and the shown centimetres.
		rozmiar = UnityEngine.Mathf.Sqrt(((masa - 0.1f) * 5) + 1);
	}

	public virtual void  OnGUI (){
		if (this.flagaGUIsprzet) {
			// Uchwyt.flagaGUI is held false while this screen is open and set back to true on
			// escape or when the size button is pressed.
			Uchwyt.flagaGUI = false;
			UnityEngine.GUI.skin = this.skin1;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.tlo, UnityEngine.ScaleMode.StretchToFill, true, 0);
			
			// The header pair appears only while HSController.formText holds text. Both labels
			// start at y 5, and the second one is taller by wysLabela.
			if (string.IsNullOrEmpty((((HSController)Stoper.GetComponent(typeof(HSController)))).formText) == false) {
				UnityEngine.GUI.skin = this.skin2;
				string naglowek = null;
				if (string.IsNullOrEmpty(Localization.playerName) == false) {
					naglowek = this.sklasyfikowany;
				} else {
					naglowek = this.lider;
				}
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 7, 5, ((5 * UnityEngine.Screen.width) / 7), UnityEngine.Screen.width / 16), naglowek);
				UnityEngine.GUI.skin = this.skin3;
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 7, 5, ((5 * UnityEngine.Screen.width) / 7), (wysLabela * UnityEngine.Screen.width) / 16), (((HSController)Stoper.GetComponent(typeof(HSController)))).formText);
				UnityEngine.GUI.skin = this.skin1;
			}
			
			// reklama makes the Foo.baner check happen once per opening; the flag is set true
			// again when the screen closes.
			if (reklama == true) {
				if (Foo.Full == 1) {
					Foo.baner = true;
				}
				reklama = false;
			}
			
			// Unity's object truth test: no selection shows the list, a selection shows its detail
			// view.
			if (!wybor) {
				if (UnityEngine.Input.GetKeyDown("escape")) {
					this.Zapisz();
					this.flagaGUIsprzet = false;
					reklama = true;
					Uchwyt.flagaGUI = true;
				}
				
				bool brakPrzynet = true;
				for (int i = 0; i < this.myPrzynety.Length; i++) {
					if (this.myPrzynety[i]) {
						brakPrzynet = false;
						int pos_y = 0;
						int pos_x = 0;
						// Two columns: the first half of the slots goes on the left, the rest
						// starts at half the screen width. With 6 slots, each row is a quarter of
						// the height, and slot 4 lands at x W/2, y H/2.
						if (i < this.myPrzynety.Length / 2) {
							pos_y = i;
						} else {
							pos_y = i - this.myPrzynety.Length / 2;
							pos_x = UnityEngine.Screen.width / 2;
						}
						UnityEngine.Rect pos = new UnityEngine.Rect(pos_x, UnityEngine.Screen.height / ((this.myPrzynety.Length / 2) + 1) + (pos_y * UnityEngine.Screen.height / ((this.myPrzynety.Length / 2) + 1)), UnityEngine.Screen.width / 3 + (((Przyneta)this.myPrzynety[i].GetComponent(typeof(Przyneta))).masaPrzynetyWz * 300), UnityEngine.Screen.height / ((this.myPrzynety.Length / 2) + 1));
						UnityEngine.Texture myTexture = this.myPrzynety[i].renderer.material.GetTexture("_MainTex");
						// Mass is shown times 100 as grams, so 0.05 becomes "5g"; Pilker uses
						// times 1000 instead.
						string gram = ((((Przyneta)this.myPrzynety[i].GetComponent(typeof(Przyneta))).masaPrzynetyWz * 100)).ToString("0") + "g";
						if (this.myPrzynety[i].name == "Pilker") {
							gram = ((((Przyneta)this.myPrzynety[i].GetComponent(typeof(Przyneta))).masaPrzynetyWz * 1000)).ToString("0") + "g";
						}

						// Picking one starts loading its text, enables its Przyneta and copies its
						// mass into masaWz and masa.
						if (UnityEngine.GUI.Button(pos, new UnityEngine.GUIContent(this.myPrzynety[i].name + " " + gram, myTexture))) {
							this.wybor = this.myPrzynety[i];
							StartCoroutine(WczytajText());
							(((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).enabled = true;
							this.masaWz = (((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).masaPrzynetyWz;
							this.masa = this.masaWz;
						}
						
						
					} else {
						// Only when every slot is empty does the loop reach the last index with
						// brakPrzynet still true, and then it returns to the shop.
						if (brakPrzynet == true && i == this.myPrzynety.Length - 1) {
							Sprzet.mySprzet = null;
							UnityEngine.Application.LoadLevel("sklep");
						}
					}
				}
			} else {
				UnityEngine.GUI.skin = this.skin1;
				UnityEngine.GUI.Box(new UnityEngine.Rect((UnityEngine.Screen.width - (UnityEngine.Screen.width / 5)), (UnityEngine.Screen.height / 10), (UnityEngine.Screen.width / 5), (UnityEngine.Screen.height / 4)), "BRANIA");
				UnityEngine.GUI.skin = this.skin2;
				// Back button: disables Przyneta, puts every object back in its column and saves
				// via Ustaw, detaches the hinge body, and returns to the list.
				if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, (UnityEngine.Screen.height / 10), (UnityEngine.Screen.width / 5), (UnityEngine.Screen.width / 5)), this.cofnijTex)) {
					(((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).enabled = false;
					this.Ustaw();
					this.wybor.hingeJoint.connectedBody = null;
					this.wybor = null;
				} else {
					UnityEngine.GUI.skin = this.skinBolen;
					// Five bars stacked down the box, each a fifth of its height. Each bar shows
					// one skutecznosc entry as thumb size on a 0 to 10 range. The value is fixed
					// at 0 and the result ignored, so the bars only display; the array needs at
					// least five entries.
					UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect((UnityEngine.Screen.width - (UnityEngine.Screen.width / 5)), (UnityEngine.Screen.height / 10), (UnityEngine.Screen.width / 5), ((UnityEngine.Screen.height / 4) / 5)), 0, (((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).skutecznosc[0], 0, 10);
					UnityEngine.GUI.skin = this.skinOkon;
					UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect((UnityEngine.Screen.width - (UnityEngine.Screen.width / 5)), (((UnityEngine.Screen.height / 10) + ((UnityEngine.Screen.height / 4) / 5))), (UnityEngine.Screen.width / 5), ((UnityEngine.Screen.height / 4) / 5)), 0, (((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).skutecznosc[1], 0, 10);
					UnityEngine.GUI.skin = this.skinSandacz;
					UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect((UnityEngine.Screen.width - (UnityEngine.Screen.width / 5)), (((UnityEngine.Screen.height / 10) + (((UnityEngine.Screen.height / 4) / 5) * 2))), (UnityEngine.Screen.width / 5), ((UnityEngine.Screen.height / 4) / 5)), 0, (((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).skutecznosc[2], 0, 10);
					UnityEngine.GUI.skin = this.skinSum;
					UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect((UnityEngine.Screen.width - (UnityEngine.Screen.width / 5)), (((UnityEngine.Screen.height / 10) + (((UnityEngine.Screen.height / 4) / 5) * 3))), (UnityEngine.Screen.width / 5), ((UnityEngine.Screen.height / 4) / 5)), 0, (((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).skutecznosc[3], 0, 10);
					UnityEngine.GUI.skin = this.skinSzczupak;
					UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect((UnityEngine.Screen.width - (UnityEngine.Screen.width / 5)), (((UnityEngine.Screen.height / 10) + (((UnityEngine.Screen.height / 4) / 5) * 4))), (UnityEngine.Screen.width / 5), ((UnityEngine.Screen.height / 4) / 5)), 0, (((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).skutecznosc[4], 0, 10);
					UnityEngine.GUI.skin = this.skin2;
					UnityEngine.Texture myTexture = this.wybor.renderer.material.GetTexture("_MainTex");
					// With masa 0.07, this gives "7g" and rozmiar sqrt(0.85), about 0.92, shown as
					// "9.2cm"; Pilker uses times 1000 for grams and times 20 for centimetres.
					string wymiary = ((masa * 100)).ToString("0") + "g " + ((rozmiar * 10)).ToString("0.0") + "cm ";
					if (this.wybor.name == "Pilker") {
						wymiary = ((masa * 1000)).ToString("0") + "g " + ((rozmiar * 20)).ToString("0.0") + "cm ";
					}
					if (Localization.waluta == 0) {
						// When waluta is 0, the arrow blinks, drawn only in the first second of
						// every two-second cycle and only if a texture is assigned.
						if (!(UnityEngine.Time.time % 2 >= 1) && this.strzalka) {
							UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - (UnityEngine.Screen.width / 10), (UnityEngine.Screen.width / 5), (UnityEngine.Screen.width / 5), (UnityEngine.Screen.width / 5)), this.strzalka);
						}
					}
					// Button width and height grow with rozmiar. Pressing it applies masa through
					// ustawPrzynete, closes this screen and sets Ryba.branie. It also clears
					// formText, so the header pair is skipped next time.
					if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 5, ((UnityEngine.Screen.height / 2) - ((1.5f * UnityEngine.Screen.width) / 5) - ((3 * UnityEngine.Screen.height) / 35)), ((3 * UnityEngine.Screen.width) / 5) * rozmiar, ((1.5f * UnityEngine.Screen.width) / 5) * rozmiar), new UnityEngine.GUIContent("SIZE:  " + wymiary, myTexture))) {
						(((Przyneta)this.wybor.GetComponent(typeof(Przyneta)))).ustawPrzynete(masa);
						Uchwyt.flagaGUI = true;
						this.flagaGUIsprzet = false;
						Ryba.branie = true;
						reklama = true;
						(((HSController)Stoper.GetComponent(typeof(HSController)))).formText = string.Empty;
					}
					// text is only replaced when a WczytajText request finishes, so it keeps the
					// previous text until then.
					if (string.IsNullOrEmpty(this.text) == false) {
						UnityEngine.GUI.TextArea(new UnityEngine.Rect(0, (UnityEngine.Screen.height / 2), UnityEngine.Screen.width, (UnityEngine.Screen.height / 2)), this.text);
					}
				}
			}
		}
	}

	/// <summary>
	/// Picks a suffix from the system language. Polish gets none, and languages not checked get
	/// "en".
	/// </summary>
	public virtual System.Collections.IEnumerator WczytajText (){
		var la = string.Empty;
		if (UnityEngine.Application.systemLanguage.ToString() == "Russian") {
			la = "ru";
		} else {
			if (UnityEngine.Application.systemLanguage.ToString() == "German") {
				la = "de";
			} else {
				if (UnityEngine.Application.systemLanguage.ToString() == "Spanish") {
					la = "es";
				} else {
					if (UnityEngine.Application.systemLanguage.ToString() == "Italian") {
						la = "it";
					} else {
						if (UnityEngine.Application.systemLanguage.ToString() == "French") {
							la = "fr";
						} else {
							if (UnityEngine.Application.systemLanguage.ToString() == "Dutch") {
								la = "nd";
							} else {
								if (UnityEngine.Application.systemLanguage.ToString() == "Portuguese") {
									la = "pt";
								} else {
									if (UnityEngine.Application.systemLanguage.ToString() != "Polish") {
										la = "en";
									}
								}
							}
						}
					}
				}
			}
		}
		// Points inside the application's Android package at assets/<name><suffix>.txt; for
		// example, Twister with English becomes Twisteren.txt.
		string url = (("jar:file://" + UnityEngine.Application.dataPath) + "!/assets/" + this.wybor.name + la + ".txt");
        url = System.Uri.EscapeUriString(url);
		UnityEngine.WWW www = new UnityEngine.WWW(url);
		// Suspends the coroutine until the request completes, then stores the downloaded text for
		// OnGUI.
		yield return www;
		text = www.text;
	}

	/// <summary>
	/// Stacks the filled slots in a column at x 0.98, z 8, stepping y down by 0.05 per slot index;
	/// slot 2 sits at y 3.85. It then saves the current set.
	/// </summary>
	public virtual void  Ustaw (){
		for (int i = 0; i < this.myPrzynety.Length; i++) {
			var pos_y = i / 20f;
			if (this.myPrzynety[i]) {
				this.myPrzynety[i].transform.position = new UnityEngine.Vector3(0.98f, 3.95f - pos_y, 8);
			}
		}
		this.Zapisz();
	}

	/// <summary>
	/// Rebuilds mySprzet as "name,mass," for each filled slot, with masses in invariant culture;
	/// empty slots are skipped, so Start refills the slots from 0 upward. It stays null when every
	/// slot is empty.
	/// </summary>
	public virtual void  Zapisz (){
		Sprzet.mySprzet = null;
		for (int i = 0; i < this.myPrzynety.Length; i++) {
			if (this.myPrzynety[i]) {
				Sprzet.mySprzet = Sprzet.mySprzet + this.myPrzynety[i].name + "," + (((Przyneta)this.myPrzynety[i].GetComponent(typeof(Przyneta)))).masaPrzynetyWz.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
			}
		}
	}

	public virtual void  Main (){}
}
