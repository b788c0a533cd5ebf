/*
 * Rocks the kuter object back and forth while plynie is set, and handles taps on the scene. A tap
 * on the object tagged "sonda" reads ekransondy's z angle, looks up a depth and a fish count,
 * moves dno to that depth and spawns copies of ryba. The same tap then switches into a timed
 * fishing mode that stops the rocking and swaps the sound and effects. OnGUI draws the signal box
 * and the countdown, and when the countdown runs out it starts Czekaj2, which restores sailing.
 * Update, OnGUI and the coroutines share plynie, zmiana, lowienie, startT and lowienieSekund.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Baltyk : MonoBehaviour
{
	public Transform sonda;
	public Transform ekransondy;
	public Transform dno;
	public GameObject ryba;
	public GameObject kuter;
	public Texture sygnalizacjaC;
	public Texture sygnalizacjaZ;
	private Texture sygnalizacja;
	/// <summary>
	/// Degrees the kuter object turns about z each frame; Czekaj flips the sign to reverse the
	/// swing.
	/// </summary>
	public float drgaj = 0.5f;
	/// <summary>
	/// Set in the Inspector, then multiplied in Start by the first frame's delta time. The result
	/// is the number of seconds between swing reversals, e.g. 1 × 0.02 gives 0.02 s.
	/// </summary>
	public float speed = 1;
	public bool plynie = true;
	/// <summary>
	/// True while no Czekaj is pending, so only one reversal timer runs at a time.
	/// </summary>
	private bool zmiana = true;
	private string textTime;
	private float guiTime;
	public GUISkin skin1;
	/// <summary>
	/// Countdown length in seconds. The first session uses the Inspector value; Czekaj2 sets 25 for
	/// the wind-down and 180 for each later session.
	/// </summary>
	public float lowienieSekund;
	public TimeTime czas;
	public Woda animacja;
	public BryzaS bryza;
	private bool lowienie;
	private float startT;
	
	private AudioClip kuterA;
	private AudioClip morzeA;
	
	/// <summary>
	/// Parallel tables of 31 entries: katz holds descending angle bounds, and g and r hold the
	/// seabed depth and the fish count for the same index.
	/// </summary>
	public int[] katz = new int[]{360, 337, 323, 309, 300, 295, 269, 262, 243, 230, 219, 203, 198, 188, 180, 165, 152, 145, 129, 112, 104, 95, 87, 77, 64, 58, 52, 42, 23, 6, 0};
	public int[] g = new int[]{20, 25, 27, 27, 22, 24, 10, 20, 20, 10, 25, 22, 25, 27, 25, 23, 20, 18, 22, 20, 20, 25, 27, 27, 27, 27, 22, 20, 21, 20, 20};
	public int[] r = new int[]{0, 2, 1, 5, 1, 0, 0, 3, 3, 0, 0, 2, 5, 1, 1, 2, 0, 0, 1, 0, 5, 0, 3, 0, 3, 5, 1, 0, 1, 0, 0};
	
	public void Start()
	{
	speed *= Time.deltaTime;
	sygnalizacja = sygnalizacjaC;
	morzeA = (AudioClip)Resources.Load("morze", typeof(AudioClip));
	kuterA = (AudioClip)Resources.Load("kuter", typeof(AudioClip));
	audio.clip = kuterA;
   	 if (!audio.isPlaying && audio.clip.isReadyToPlay) audio.Play();
	}
	
	public void Update()
	{
		if(plynie)
		{
		kuter.transform.Rotate(0,0,drgaj);
			// zmiana is cleared before the coroutine starts, so later frames don't stack more
			// coroutines until Czekaj sets it back.
			if(zmiana)
			{zmiana = false;
			StartCoroutine(Czekaj());}
		}
		
	// Only touches in their Began phase count, each tested with a raycast of at most 8 units from
	// the main camera.
	for ( int i=0; i<Input.touchCount; ++i ){
		if ( Input.GetTouch(i).phase == TouchPhase.Began ){
			
				Ray ray = Camera.main.ScreenPointToRay( Input.GetTouch( i ).position );
				RaycastHit hit;
					if ( Physics.Raycast( ray, out hit,8))
					{
					
							if(hit.transform.tag == "sondaE")
							{
							// Toggles sonda between two layouts keyed on local x: below 0.5 it
							// doubles in scale and moves to x 0.5, otherwise it halves and goes
							// back to x 0.2.
							if(sonda.localPosition.x < 0.5f)
								{
								sonda.localScale = sonda.localScale*2;
								Vector3 pos = sonda.localPosition;
								pos.x = 0.5f;
								sonda.localPosition = pos;
								}
							else
								{
								sonda.localScale = sonda.localScale/2;
								Vector3 pos = sonda.localPosition;
								pos.x = 0.2f;
								sonda.localPosition = pos;
								}
							}
							if(hit.transform.tag == "sonda")
							{
							// The entry at j matches when the screen angle is above the next entry,
							// so the last entry (0) is only a bound. For example, an angle of 250
							// matches 262 at index 7, giving depth -20 and 3 fish.
							for(int j = 0; j<katz.Length-1; j++)
								{	
									if(ekransondy.localEulerAngles.z > katz[j+1])
									{
									// The seabed goes to the negated table depth, e.g. g = 27 puts
									// dno at y = -27, and fish spawn 0.6 above it.
									Vector3 dnoPos = dno.position;
									dnoPos.y = g[j]*-1;
									dno.position = dnoPos;
									WstawRyby(r[j]);
									break;}
								
									else
									{
									// This branch runs for each table entry before the match.
									Sonda.speed = 0;
									// Enters fishing mode and restarts the countdown from now. If
									// index 0 matches, no earlier entry fails, so this block
									// doesn't run at all.
									bryza.Bryza(false);
									
									animacja.uvAnimationTileX = 10;
									animacja.framesPerSecond = 10;
									
									Prad.prad = false;
							
									sygnalizacja = sygnalizacjaZ;
									lowienie = true;
									startT = Time.time;
								
									plynie = false;
									
									audio.clip = morzeA;
   								 	// The sirens go with starting playback: neither runs while the
   								 	// source is already playing or the clip isn't ready.
   								 	if (!audio.isPlaying && audio.clip.isReadyToPlay)
   								 	{
							 		czas.Syrena();
							 		czas.jednaSyrena = true;
   							    	audio.Play();
   							    	}
									}
								}
							}
					}	
				}
			}
		}
	
	public IEnumerator Czekaj()
	{
		// Reverses at once, then keeps zmiana false for speed seconds, so each swing lasts one
		// interval.
		drgaj *=-1;
		yield return new WaitForSeconds(speed);
		zmiana = true;
	}
	public void OnGUI () 
  	{   
  	
  		GUI.skin = skin1;
  		// A square one fifth of the screen width on a side, at the right edge and one fifth of the
  		// width down, shows the signal texture with the timer over it.
  		Rect rec = new Rect(Screen.width-Screen.width/5, Screen.width/5, Screen.width/5,Screen.width/5);
  		GUI.Box(rec, sygnalizacja);
  		if(lowienie)
  		{
  			// Remaining seconds, e.g. lowienieSekund 180 with 65 s elapsed gives 115, shown as
  			// "01:55".
  			guiTime = lowienieSekund-(Time.time-startT);
  			
  			int minutes = (int)(guiTime / 60);
        	int seconds = (int)(guiTime % 60);
        	textTime = string.Format ("{0:00}:{1:00}", minutes, seconds);
        	GUI.Label(rec, textTime);
  			
  			// Czekaj2 resets startT and lowienieSekund before its first yield, so the next OnGUI
  			// call sees 25 s left and doesn't start it again.
  			if(guiTime < 0)
  			{
  			sygnalizacja = sygnalizacjaC;
  			StartCoroutine(Czekaj2());
  			}
  			
  		}
  	
  	}
  	
  	public IEnumerator Czekaj2()
	{
		startT = Time.time;
		lowienieSekund = 25;
  		// The 25 s display runs while this waits 0.5 s, sounds the sirens and waits 24 s more, so
  		// fishing ends about half a second before the timer reaches zero.
  		yield return new WaitForSeconds(0.5f);
  		czas.Syrena();
  		czas.jednaSyrena = true;
  		yield return new WaitForSeconds(24);
		lowienie = false;

		// Undoes each setting the fishing branch of Update made, and 180 s becomes the length of
		// the next session.
		plynie = true;
		
		audio.clip = kuterA;
   		 if (!audio.isPlaying && audio.clip.isReadyToPlay) audio.Play();
				
				Sonda.speed = 1;
				
				bryza.Bryza(true);
				animacja.uvAnimationTileX = -10;
				animacja.framesPerSecond = 20;
				
				Prad.prad = true;
				lowienieSekund = 180;
	}
	public void WstawRyby(int ile)
	{
		for(int i = 0; i<ile;i++)
			{
				Vector3 pos = new Vector3(Random.Range(-0.5f, 1.5f), dno.position.y+0.6f,Random.Range(4.5f, 3f));
				GameObject ryby = (GameObject)Instantiate(ryba, pos, Quaternion.identity);
				
				// Cuts the name at the first "(", dropping the "(Clone)" that Instantiate appends,
				// so each copy carries the prefab's name.
				int nr = ryby.name.IndexOf("(");
		    	ryby.name = ryby.name.Substring(0, nr);
		    }
	}
	
}
