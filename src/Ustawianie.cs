/*
 * Builds a trophy screen for record catches. Start translates the labels and spawns baits from one
 * comma-separated list. It also spawns fish, bait and fishing-ground records from a second list,
 * hanging each fish on a hinge from agrafka and each record bait on a hinge from its fish, and
 * writes a caption into text. Update turns taps into raycasts that either select an object for
 * joystick control or kick and animate a tapped fish; the joysticks then slide, spin and stretch
 * the selected object. OnGUI draws the caption, HSController's classification text, the summed
 * score and a photo-saved notice whose OK button loads the Menu scene.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

[System.SerializableAttribute]
public class Ustawianie : MonoBehaviour {
	public Texture help;//bitmapa pomocy zdjęciowej dla operacji na telefonie;
	/// <summary>
	/// Each record fish is placed at this transform and hinged to its rigidbody, so it must carry a
	/// Rigidbody.
	/// </summary>
	public Transform agrafka;
	public Transform plane2;//łowisko
	/// <summary>
	/// Set only by tapping a "dno"-tagged object; while it is null, Update ignores both joysticks.
	/// </summary>
	private Transform wybor;//aktualnie wybrany rodzaj ryby
	public Joystick moveTouchPad;
	public Joystick rotateTouchPad; //zmiana wymiarów  wybranej ryby
	/// <summary>
	/// Forward or backward speed is used when the pad's y outweighs its x (chosen by the sign of
	/// y), sidestep speed otherwise; each is multiplied by that axis's absolute pad value.
	/// </summary>
	public float forwardSpeed   = 0.1f;
	public float backwardSpeed  = 0.1f;
	public float sidestepSpeed  = 0.1f;
	public Vector3 movement;
	public Vector2 camRotation = Vector2.zero;
	public Vector3 powrot;
	//ODCZYT SOMA->RYBA W GRAVITY:
	public float tiltPositiveYAxis = 0.6f;
	public float tiltNegativeYAxis = 0.4f;		
	public float tiltXAxisMinimum  = 0.1f;
	public Vector2 rotationSpeed = new Vector2(10, 10);
	public GameObject myRekord;
	public GameObject myPrzyneta;
	public Texture myLowisko;
	//PAKOWANIE INDEKSARY
	private UnityScript.Lang.Array newArray;
	private UnityScript.Lang.Array newArray1;//sprzet
	/// <summary>
	/// Start writes to index i/2 for each name/mass pair, so its length must cover half the gear
	/// list; Ustaw lays out every non-null entry.
	/// </summary>
	public GameObject[] myPrzynety;//instancje przynet
	//TXT
	private string text           = "REKORDOWA ryba: ";
	public GUISkin skin1;//GUI
	public GUISkin skin2;//kursywy
	public GUISkin skinOK;//OK
	/// <summary>
	/// Filled once in Start from the saved scores, then shown in OnGUI with two decimals.
	/// </summary>
	private float suma;//klasyfikacja - suma punktów
	private string klasyfikacja   = "Klasyfikacja generalna";
	private string sumaw          = "Podsumowanie wyników";
	private string przyn          = "Przynęta: "; 
	private string lowisko        = "Łowisko: ";
	public Texture escT;
	void Start () {
		// Each branch overwrites the Polish defaults; the Polish branch is empty so they stay, and
		// any other language falls through to English.
		if (Application.systemLanguage.ToString() == "Russian") {
			klasyfikacja = "Генеральная классификация"; sumaw = "Краткое изложение результатов";
			text = "ЗАПИСЬ рыбы: "; przyn = "Hаживка: "; lowisko = "Pыболовство: ";
		} else if (Application.systemLanguage.ToString() == "German") {
			klasyfikacja = "Allgemeine Klassifikation"; sumaw = "Zusammenfassung der Ergebnisse";
			text = "RECORD Fische: "; przyn = "Köder: "; lowisko = "Fischerei";
		} else if (Application.systemLanguage.ToString() == "French") {
			klasyfikacja = "Classement général"; sumaw = "Résultats généraux";
			text = "Poissons RECORD:"; przyn = "Bait"; lowisko = "Pêche:";
		} else if (Application.systemLanguage.ToString() == "Spanish") {
			klasyfikacja = "Clasificación General"; sumaw = "Resultados generales";
			text = "Peces RECORD:"; przyn = "Bait:"; lowisko = "Pesca:";
		} else if (Application.systemLanguage.ToString() == "Italian") {
			klasyfikacja = "Classifica Generale"; sumaw = "Risultati generali";
			text = "Pesce RECORD:"; przyn = "Bait"; lowisko = "Pesca";
		} else if (Application.systemLanguage.ToString() == "Dutch") {
			klasyfikacja = "Algemene"; sumaw = "Algemene resultaten";
			text = "RECORD vis:"; przyn = "Aas:"; lowisko = "Visserij:";
		} else if (Application.systemLanguage.ToString() == "Portuguese") {
			klasyfikacja = "Classificação Geral"; sumaw = "Os resultados gerais";
			text = "peixe RECORD:"; przyn = "Bait:"; lowisko = "Pesca";
		} else if (Application.systemLanguage.ToString() == "Polish") {
 		} else { 
			klasyfikacja = "General Classification"; sumaw = "General results";
			text = "RECORD fish: "; przyn = "Bait: "; lowisko = "Fisheries: ";
		} 
		//Ustawienie wybranych (rekordowych) przynet z serwera
		if (Sprzet.mySprzet != null) {
   			// The list alternates bait name and mass, e.g. "A,0.2,B,0.3," splits into five
   			// entries. The loop reads A/0.2 into slot 0 and B/0.3 into slot 1, then stops at i = 4
   			// because the bound is length - 1, so a trailing empty entry is never read.
   			newArray1 = unpack(Sprzet.mySprzet,",");
			for (int i = 0; i < newArray1.length -1; i++) {
				GameObject przyneta = (GameObject)Instantiate (Resources.Load("Przynety/" + newArray1[i]));
				przyneta.name = (string)newArray1[i];
				i++;
				((Przyneta)przyneta.GetComponent(typeof(Przyneta))).masaPrzynetyWz = float.Parse((string)newArray1[i], System.Globalization.CultureInfo.InvariantCulture);
				myPrzynety[i/2] = przyneta; 
				// Mass m becomes (m - 0.1) + 1, then scale is multiplied by ten times that: m =
				// 0.2 gives 1.1, so the prefab is scaled by 11.
				float factorX = (((Przyneta)myPrzynety[i/2].GetComponent(typeof(Przyneta))).masaPrzynetyWz-0.1f) * 1 + 1.0f;
				myPrzynety[i/2].transform.localScale *= factorX * 10;
			}
			//pozycja przynet
			Ustaw ();
		}
		// Runs after the language branch, so the fish names and labels it appends are already
		// translated.
		wSiatce();//Sieciowe ryby
		StartCoroutine(GetComponent<HSController>().getScores("scores","best",""));//Komunikacja do serwera i do siatki
		//SUMOWANIE
		//Suma punktów wszystkich Łowisk dla klasyfikacji
		for(int i = 2; i<8;i++) suma+= PlayerPrefs.GetFloat(i.ToString());
		if(Screen.height >800) {
			skin1.font = (Font)Resources.Load ("Fonts/" + skin1.font.name, typeof(Font));
			skin2.font = (Font)Resources.Load ("Fonts/" + skin2.font.name, typeof(Font));
			}
		// Checked after the 800 block, so on screens taller than 1600 the Fonts2 load replaces the
		// Fonts one.
		if(Screen.height >1600) {
			skin1.font = (Font)Resources.Load ("Fonts2/" + skin1.font.name, typeof(Font));
			skin2.font = (Font)Resources.Load ("Fonts2/" + skin2.font.name, typeof(Font));
			}
	}

	void Update () {
//GUI WYBORU
		int i = 0;
		while (i < Input.touchCount) { if (Input.GetTouch(i).phase == TouchPhase.Began) {
			//Mechanika wyboru ryby
			//Wybór rodzaju ryby za pomocą trafienia w kulkę
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			RaycastHit hit = new RaycastHit();
			//Wyczyszczenie Klasyfikacji
			GetComponent<HSController>().formText = string.Empty;
			// Hits farther than 12 units from the camera are ignored.
			if (Physics.Raycast (ray, out hit, 12)) {
				//Wybór gatunku ryby za pomocą trafienia w kulkę
				if (hit.transform.tag == "dno") {
					//dotknięcie wyboru ryby
					WebCamera.screenshotname = myRekord.name;
					WebCamera.fota = true;
					wybor = hit.transform;
					// Resetting both values keeps the new selection from inheriting the previous
					// object's motion or stretch.
					movement = Vector3.zero;
					camRotation = Vector2.zero;
				}
				//trafianie w ryby w Dowolnym Miejscu
				if (hit.transform.tag == "ryba") {
					audio.Play();
					// The Animation component is searched for in the hit object's children.
					Animation anim  = (Animation)hit.transform.GetComponentInChildren(typeof(Animation));
					if (anim) {
						// The clip is looked up under the tapped fish's name, so the fish prefab
						// must have an animation with that exact name.
						anim[hit.transform.name].speed = 2;
						anim.CrossFade(hit.transform.name);
					}
					// A constant push of 150 to the left each time a fish is tapped; the hinge
					// swings it back.
					hit.transform.rigidbody.AddForce(150
						*Vector3.left);
				}
			}
		} i++;
	}
//INPUTS
	if (wybor) {
		if (moveTouchPad.IsFingerDown()) {
	        movement = wybor.transform.TransformDirection(new Vector3(moveTouchPad.position.x, 0, moveTouchPad.position.y));
			// The texture offset is taken before normalizing: pad (0.2, 0.8) on an unrotated
			// selection gives an offset of (-0.04, -0.16), so the texture slides against the
			// finger.
			Vector2 off = wybor.renderer.material.mainTextureOffset; off.x = -movement.x/5; wybor.renderer.material.mainTextureOffset = off;
			off = wybor.renderer.material.mainTextureOffset; off.y = -movement.z/5; wybor.renderer.material.mainTextureOffset = off;
	        movement.Normalize();

			Vector2 absJoyPos = new Vector2(Mathf.Abs(moveTouchPad.position.x), Mathf.Abs(moveTouchPad.position.y));
	        // Example: pad (0.2, 0.8) has y dominant and positive, so the unit vector is scaled by
	        // 0.1 * 0.8 = 0.08.
	        if (absJoyPos.y > absJoyPos.x) {
	            if (moveTouchPad.position.y > 0)
	                movement *= forwardSpeed * absJoyPos.y;
	            else
	                movement *= backwardSpeed * absJoyPos.y;
	        } else {
	            movement *= sidestepSpeed * absJoyPos.x;
	        }
		}
        
		if(rotateTouchPad) camRotation = rotateTouchPad.position;
        camRotation.x *= rotationSpeed.x;
        camRotation.y *= rotationSpeed.y;
        
        // Making the values frame-rate independent: pad y 0.5 at speed 10 and 0.02 s per frame
        // gives 0.1.
        camRotation *= Time.deltaTime;
		// Only x spins the object, around its vertical axis; y is used below to resize it.
		wybor.transform.Rotate(0, camRotation.x, 0);
//Zmiana wymiaru powłoki, która jest przypisana do GameObject z hinge trzymającym rybę. Renderowana i tak jest ryba; jej wymiary wbudowane są w renderer (material -> scale). 
		float x = wybor.transform.localScale.x * (1 + camRotation.y * 10);
		Vector3 sc = wybor.transform.localScale; sc.x = x; wybor.transform.localScale = sc;
		float z = wybor.transform.localScale.z * (1 + camRotation.y * 10);
		sc = wybor.transform.localScale; sc.z = z; wybor.transform.localScale = sc;
		}
	}
	/// <summary>
	/// Each record takes six fields: one skipped, fish name, size in cm, bait name, bait mass,
	/// ground texture name.
	/// </summary>
	public void wSiatce() { if (Localization.myRyby != null) {			//Ryby z serwera
		newArray = unpack(Localization.myRyby,",");
		// The loop bound is checked only once per record. The leading i++ skips a record's first
		// field, the body advances i to its last field, and the for step moves to the next
		// record's skipped field.
		for (int i = 0; i < newArray.length -1; i++) {
			i++;
			myRekord = (GameObject)Instantiate(Resources.Load("Ryby/" + newArray[i]));
			myRekord.name = (string)newArray[i];
			string nazwa = myRekord.name;
			if (Application.systemLanguage.ToString() == "Russian") {
				if (nazwa == "Okon") nazwa = "Oкунь"; if (nazwa == "Bolen") nazwa = "Жерех"; if (nazwa == "Sandacz") nazwa = "Судак";
				if (nazwa == "Sum") nazwa = "Сом"; if (nazwa == "Szczupak") nazwa = "Щука"; if (nazwa == "Dorsz") nazwa = "Tреска";
			} else if (Application.systemLanguage.ToString() == "German") {
				if (nazwa == "Okon") nazwa = "Flussbarsch"; if (nazwa == "Bolen") nazwa = "Rapfen"; if (nazwa == "Sandacz") nazwa = "Zander";
				if (nazwa == "Sum") nazwa = "Wels"; if (nazwa == "Szczupak") nazwa = "Hecht"; if (nazwa == "Dorsz") nazwa = "Dorsch";
			} else if (Application.systemLanguage.ToString() == "French") {
				if (nazwa == "Okon") nazwa = "Perche"; if (nazwa == "Bolen") nazwa = "Aspic"; if (nazwa == "Sandacz") nazwa = "Zander";
				if (nazwa == "Sum") nazwa = "Poisson-chat"; if (nazwa == "Szczupak") nazwa = "Brochet"; if (nazwa == "Dorsz") nazwa = "Morue";
			} else if (Application.systemLanguage.ToString() == "Spanish") {
				if (nazwa == "Okon") nazwa = "Perca"; if (nazwa == "Bolen") nazwa = "áspid"; if (nazwa == "Sandacz") nazwa = "Zander";
				if (nazwa == "Sum") nazwa = "Bagre"; if (nazwa == "Szczupak") nazwa = "Lucio"; if (nazwa == "Dorsz") nazwa = "Bacalao";
			} else if (Application.systemLanguage.ToString() == "Italian") {
				if (nazwa == "Okon") nazwa = "Perch"; if (nazwa == "Bolen") nazwa = "Aspide"; if (nazwa == "Sandacz") nazwa = "Zander";
				if (nazwa == "Sum") nazwa = "Pesce gatto"; if (nazwa == "Szczupak") nazwa = "Luccio"; if (nazwa == "Dorsz") nazwa = "Merluzzo";
			} else if (Application.systemLanguage.ToString() == "Dutch") {
				if (nazwa == "Okon") nazwa = "Baars"; if (nazwa == "Bolen") nazwa = "Adder"; if (nazwa == "Sandacz") nazwa = "Snoekbaars";
				if (nazwa == "Sum") nazwa = "Meerval"; if (nazwa == "Szczupak") nazwa = "Snoek"; if (nazwa == "Dorsz") nazwa = "Kabeljauw";
			} else if (Application.systemLanguage.ToString() == "Portuguese") {
				if (nazwa == "Okon") nazwa = "Perch"; if (nazwa == "Bolen") nazwa = "Asp"; if (nazwa == "Sandacz") nazwa = "Zander";
				if (nazwa == "Sum") nazwa = "Peixe-gato"; if (nazwa == "Szczupak") nazwa = "Pike"; if (nazwa == "Dorsz") nazwa = "Bacalhau";
			} else if (Application.systemLanguage.ToString() == "Polish") {
 			} else { 
				if (nazwa == "Okon") nazwa = "Perch"; if (nazwa == "Bolen") nazwa = "Asp"; if (nazwa == "Sandacz") nazwa = "Zander";
				if (nazwa == "Sum") nazwa = "Catfish"; if (nazwa == "Szczupak") nazwa = "Pike"; if (nazwa == "Dorsz") nazwa = "Cod";
			} 
			text += nazwa; i++;
			((Ryba)myRekord.GetComponent(typeof(Ryba))).myRozm = float.Parse((string)newArray[i], System.Globalization.CultureInfo.InvariantCulture);
			myRekord.GetComponent<Ryba>().skalaPdst = myRekord.transform.localScale;
			float factor = float.Parse((string)newArray[i], System.Globalization.CultureInfo.InvariantCulture);
			// Size 40 multiplies the prefab's scale by 40 * 0.75 = 30.
			myRekord.transform.localScale *= factor * 0.75f;
			myRekord.transform.position = agrafka.transform.position;
			//Physics i Sterowanie ruchem
			myRekord.gameObject.AddComponent("Rigidbody");
			myRekord.rigidbody.drag = 1.0f;			
			((Ryba)myRekord.GetComponent(typeof(Ryba))).enabled = false;
			HingeJoint zawias = (HingeJoint)myRekord.gameObject.AddComponent(typeof(HingeJoint));
			zawias.connectedBody = agrafka.rigidbody; 
			Vector3 kotwica = zawias.anchor; kotwica.y = 0; zawias.anchor = kotwica;
			Vector3 os = zawias.axis; os.z = 0; zawias.axis= os;
			os = zawias.axis; os.y = 1; zawias.axis = os;
			// Whatever the default, the hinge ends with anchor y = 0 and axis (0, 1, 0), so the
			// fish swings about the vertical.
			os = zawias.axis; os.x = 0; zawias.axis= os;
			text += " " + newArray[i] + " cm\n"; i++;
			myPrzyneta = (GameObject)Instantiate (Resources.Load("Przynety/" + newArray[i]));
			myPrzyneta.name = (string)newArray[i];
			text += przyn + newArray[i]; i++;
			// Same mass-to-scale rule as the gear baits: mass 0.3 gives 1.2, so the bait is scaled
			// by 12.
			float factorX = (float.Parse((string)newArray[i], System.Globalization.CultureInfo.InvariantCulture)-0.1f) * 1 + 1.0f;
			myPrzyneta.transform.localScale *= factorX * 10;
			myPrzyneta.transform.position = agrafka.transform.position;
			myPrzyneta.gameObject.AddComponent("Rigidbody");
			myPrzyneta.rigidbody.drag = 0.5f;
			HingeJoint zawiasPrzynety = (HingeJoint)myPrzyneta.gameObject.AddComponent(typeof(HingeJoint));
			// The bait hangs from the fish and the fish from agrafka, forming a two-link chain
			// with axis (0, 1, 1) at the lower joint.
			zawiasPrzynety.connectedBody = myRekord.rigidbody;
			Vector3 kotwicaPrzynety = zawiasPrzynety.anchor; kotwicaPrzynety.y = 0; zawiasPrzynety.anchor = kotwicaPrzynety;
			os = zawiasPrzynety.axis; os.z = 1; zawiasPrzynety.axis= os;
			os = zawiasPrzynety.axis; os.y = 1; zawiasPrzynety.axis = os;
			os = zawiasPrzynety.axis; os.x = 0; zawiasPrzynety.axis= os;
			text += " " + newArray[i] + " g\n"; i++;
			// Each record overwrites the ground texture, so the plane shows the last record's
			// ground.
			myLowisko = (Texture)Resources.Load("Lowiska/" + newArray[i]);
			plane2.transform.renderer.material.mainTexture = myLowisko;
			text += lowisko + newArray[i];
		}
	} }
	/// <summary>
	/// Regex.Split treats the delimiter as a pattern; a plain comma matches literally, and an input
	/// with no delimiter yields one entry.
	/// </summary>
	public UnityScript.Lang.Array unpack(System.String str,System.String delimiter) {
		return new UnityScript.Lang.Array(Regex.Split(str,delimiter));
	}
	public void OnGUI() {
		GUI.skin = skin1;
		// A square button of one seventh of the screen width in the top-left corner only raises
		// WebCamera.esc.
		if (GUI.Button(new Rect(0, 0, Screen.width/7, Screen.width/7), escT)) WebCamera.esc = true;
		// The caption fills the area below a square whose side is the screen width.
		Rect rac = new Rect(0, Screen.width, Screen.width, Screen.height-Screen.width);
		GUI.Box(rac, text);
		//Wyniki klasyfikacji
		if (!string.IsNullOrEmpty(GetComponent<HSController>().formText)) {
			GUI.skin = skin1;
			GUI.Label(new Rect(Screen.width/7, 5, 5*Screen.width/7, Screen.width/16), klasyfikacja);
			GUI.skin = skin2;
			GUI.Label(new Rect(Screen.width/7, 5, 5*Screen.width/7, 21*Screen.width/16), GetComponent<HSController>().formText);
			// Shows the help picture during the first second of every two.
			if (Time.time % 2 < 1) GUI.DrawTexture(new Rect(3*Screen.width/5, 0, Screen.width/7, Screen.width/7), help);
		}
		GUI.skin = skin2;
		// Marka is drawn at 60 % opacity, and full opacity is restored before the score labels.
		Color re = GUI.color; re.a = 0.6f; GUI.color = re;
		if (Localization.Marka) GUI.DrawTexture(new Rect(8*Screen.width/14, Screen.height/3 + Screen.height/24, Screen.width/3, Screen.height/24), Localization.Marka);
		Color nowa = GUI.color; nowa.a = 1; GUI.color = nowa;
		// The leading newline drops the score below the summary heading, which is drawn in the
		// same rectangle's top half.
		GUI.Label(new Rect(Screen.width/7, Screen.height-2*Screen.width/16, 5*Screen.width/7, 2*Screen.width/16), 
			"\n"+suma.ToString("0.00") + " " + Localization.playerName);
		GUI.skin = skin1;
		GUI.Label(new Rect(Screen.width/7, Screen.height-2*Screen.width/16, 5*Screen.width/7, Screen.width/16), sumaw);
		if (WebCamera.fotaw) {
			string komunikat = Localization.zapisanoplik + "\n" + Application.persistentDataPath +"/"+ WebCamera.nazwapliku;
			// Without permissions, the path message is replaced by the missing-permission text.
			if (!Foo.zezwolenia) {
				komunikat = Localization.brakuprawnien;
			}
			GUI.Label(new Rect(0, Screen.height-Screen.height/8, Screen.width,Screen.height/8), komunikat);
			//OK
			GUI.skin = skinOK;
			// The OK button is hidden for 0.3 s of every 2 s, so it blinks; pressing it clears the
			// notice and loads the Menu scene.
			if (Time.time % 2 > 0.3f) if (GUI.Button(new Rect(Screen.width/2-Screen.height/24, Screen.height-Screen.height/8-Screen.height/10, Screen.height/12, Screen.height/12), "OK")) {
				WebCamera.fotaw = false; Application.LoadLevel("Menu");
			}
		}
	}	
	public void Ustaw() {
		// Baits are stacked in a column at x -2.5 and z -9, starting at y 3.95 and moving 0.5
		// lower per index: slot 1 sits at 3.45.
		for (int i = 0; i < myPrzynety.Length; i++) { if (myPrzynety[i]) myPrzynety[i].transform.position = new Vector3(-2.5f, 3.95f - i/2.0f, -9); }
	}
	public void Main() {
	}
}
