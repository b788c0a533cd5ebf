/*
 * Handles a fish that bites bait on collision. ustawRybe draws a size, derives a mass from it and
 * rejects the bite when that mass doesn't fit the bait's mass; otherwise a HingeJoint ties the
 * fish to the bait, with vibration and Drganie.w set. The static branie flag gates bites for every
 * fish and is cleared when one bites. In FixedUpdate, setting zaciecie rebuilds a joint to
 * przyneta when none exists; otherwise the fish pulls with random opor/oporb forces that are
 * re-rolled when tension beats Uchwyt.hamulec. A failed bite spawns a WaterS splash where the
 * camera-to-fish ray meets the Water layer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ryba : MonoBehaviour 
{
	public static bool branie = true;
	public int idRyby;
	public bool zaciecie;
	private AudioClip fishSplashing;
	public GameObject przyneta;
	public string nazwa;
	public string opisRyby;
	public float maxRozm = 50f;
	public float minRozm = 15f;
	public float wagaMin = 0.25f;
	public float myRozm;
	public float zarlocznosc = 1;
	
	public Vector3 skalaPdst;
	
	private Transform myTransform;
	public virtual void Awake()
    {
        myTransform = transform;
    }
	public float startTime;
	private float opor;
	private float oporb;
	private bool walcz = true;
	private float walcztime;
	public RaycastHit hit;
	public GameObject waterS;
	public LayerMask maskaL;
	public Transform kamera;
	private Vector3 kierunek;
	private float odleglosc;
	
	public virtual void Start ()
	{
		maskaL = LayerMask.GetMask("Water");
		kamera = GameObject.Find("Main Camera").transform;
		gameObject.tag="ryba";
		if(nazwa == string.Empty)
		nazwa = this.gameObject.name;
		skalaPdst = transform.localScale;
		fishSplashing = Resources.Load("FishSplashing", typeof(AudioClip)) as AudioClip;
		gameObject.AddComponent("Zerwanie");
		opor = Random.Range(-1.0f, 1.0f);
		oporb = Random.Range(-1.0f, 1.0f);
		walcz = true;
	}
	
	public virtual void FixedUpdate()
	{
		
		if(zaciecie && !hingeJoint)
		{
		zaciecie = false;
		
		gameObject.AddComponent(typeof(HingeJoint));
		transform.position = przyneta.gameObject.transform.position;
	    hingeJoint.connectedBody = przyneta.rigidbody;
	    
	    	// The axis ends as (0, 1, 0), unlike the bait's (0, 0, 1).
	    	Vector3 wsp1 = hingeJoint.anchor;
	       		  		  	wsp1.y = 0;
	   						hingeJoint.anchor=wsp1;
	   						
	   						Vector3 wsp2 = hingeJoint.axis;
	       		  		  	wsp2.z = 0;
	   						hingeJoint.axis = wsp2;
	       		  		  	
	       		  		  	Vector3 wsp = hingeJoint.axis;
	       		  		  	wsp.y = 1;
	   						hingeJoint.axis = wsp;
	       		  		  	
	       		  		  	Vector3 wsp3 = hingeJoint.axis;
	       		  		  	wsp3.x = 0f;
	   						hingeJoint.axis = wsp3;
	       		  		  	

	       		  		  	// This rebuilt joint breaks at HookValue, while a first bite in
	       		  		  	// OnCollisionEnter uses 1.
	       		  		  	hingeJoint.breakForce = Localization.HookValue;
	       		  		  	
	       		  		  	startTime = Time.time;
	       		  		  	Wibracje.Wibator((long)(rigidbody.mass/2f+30));
	       		  		  	Drganie.w = true;
	       		  		  	
	       	 hingeJoint.breakTorque = Mathf.Infinity;

		}
		else if(rigidbody)
		{
		// Directions are re-rolled once per cycle: walcz goes false when doubled tension exceeds
		// Uchwyt.hamulec, and turns true again after 3 seconds or when Kolowrotek.speed is 0.
		if(Localization.naprezenie*2 > Uchwyt.hamulec && walcz)
		{
		walcz = false;
		opor = Random.Range(-1.0f, 1.0f);
		oporb = Random.Range(-1.0f, 1.0f);
		walcztime = Time.time;
		}
		if(Time.time - walcztime > 3 || Kolowrotek.speed == 0)
		{
		if(!walcz)
		{
		walcz = true;
		walcztime = Time.time;
		}
		}
		
		// Forces apply only when drag is above 5 and Uchwyt.canJump is false, and then only at y
		// of 1 or more or z below -6. An extra downward pull is added during the first 2 seconds
		// after startTime.
		if(rigidbody.drag <= 5 || Uchwyt.canJump)
		{
		}
		else
		{
			if(transform.position.y >= 1 || transform.position.z < -6)
	       		{
		       		rigidbody.AddForce(Vector3.left*myRozm*zarlocznosc*opor*rigidbody.mass*1.5f);
		      		rigidbody.AddForce(Vector3.back*myRozm*zarlocznosc*oporb*rigidbody.mass*1.5f);
		      		if(Time.time - startTime <2)
		      		rigidbody.AddForce(Vector3.down*myRozm*zarlocznosc*rigidbody.mass*2f);
	      		}
		}}
	}
	
	public virtual void Update ()
	{
		// Destroy is requested every frame until the object goes, 2 seconds later.
		if(transform.position.y < -40)
			Destroy(gameObject, 2);
	}
	
	public virtual void ustawRybe(float m)
	{
		// wylosuj wielkosc ryby
		myRozm = Random.Range(minRozm/2f, maxRozm);
		// The first draw lies in [minRozm/2, maxRozm). A draw above maxRozm/2 is redrawn between
		// minRozm and itself, pulling large sizes down: with defaults, 40 becomes a value between
		// 15 and 40.
		if(myRozm > maxRozm/2f)
		myRozm = Random.Range(minRozm, myRozm);
		float kf = maxRozm/myRozm;
		// Mass is wagaMin divided by kf squared: with defaults, a size of 25 gives kf 2 and mass
		// 0.0625. The bite is rejected unless the mass lies between 3m/zarlocznosc and
		// 100m·zarlocznosc; for m 0.01 and zarlocznosc 1 that range is 0.03 to 1, so 0.0625
		// passes.
		if (wagaMin/(kf*kf) < m*3f/zarlocznosc || wagaMin/(kf*kf) > m*100f*zarlocznosc)
		branie = false;
		else
	{
		if(!rigidbody)
		gameObject.AddComponent("Rigidbody");
		
		rigidbody.mass = wagaMin/(kf*kf);
		gameObject.rigidbody.drag= 10+rigidbody.mass;
		transform.localScale=skalaPdst;
							// The scale is size/10 times the stored base, so a size of 25 gives
							// 2.5 times skalaPdst.
							transform.localScale *= myRozm/10f;
			}
	}
	
	public virtual void OnCollisionEnter(Collision collision) 
	{
	if(collision.gameObject.tag=="dno")
	{
		gameObject.rigidbody.drag = 10+rigidbody.mass;
	}
	
	if (collision.gameObject.tag == "przyneta" && branie)
	{ 
		// The integer Random.Range(0,9) returns 0 to 8, so an entry of 9 or more always passes and
		// 0 never does; idRyby must index the bait's skutecznosc array.
		if (collision.rigidbody && Random.Range(0,9) < (collision.gameObject.GetComponent(typeof(Przyneta)) as Przyneta).skutecznosc[idRyby])
		{  
		ustawRybe(collision.rigidbody.mass);
		// A rejected draw left branie false; restoring it lets later collisions bite again.
		if(!branie)
		branie = true;
		else
		{
		
		gameObject.AddComponent(typeof(HingeJoint));
		transform.position = collision.gameObject.transform.position;
	    przyneta = collision.gameObject;
	    hingeJoint.connectedBody = collision.rigidbody;
	    	Vector3 wsp1 = hingeJoint.anchor;
	       		  		  	wsp1.y = 0;
	   						hingeJoint.anchor=wsp1;
	   						
	   						Vector3 wsp2 = hingeJoint.axis;
	       		  		  	wsp2.z = 0;
	   						hingeJoint.axis = wsp2;
	       		  		  	
	       		  		  	Vector3 wsp = hingeJoint.axis;
	       		  		  	wsp.y = 1;
	   						hingeJoint.axis = wsp;
	       		  		  	
	       		  		  	Vector3 wsp3 = hingeJoint.axis;
	       		  		  	wsp3.x = 0f;
	   						hingeJoint.axis = wsp3;
	       		  		  	

	       		  		  	hingeJoint.breakForce = 1;
	       	 hingeJoint.breakTorque = Mathf.Infinity;
	       	 			branie = false;  
						Wibracje.Wibator((long)(rigidbody.mass/8f+20));
						Drganie.w = true;
						startTime = Time.time;
		// Once the fish is hooked, any splash from an earlier miss is removed.
		if(waterS)					Destroy(waterS);
		}
		} 
		else if(!waterS)
		{
		Wibracje.Wibator(40);
		Kilwater();
		}
    }
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag=="woda")
		{
		Animation anim = transform.GetComponentInChildren(typeof(Animation)) as Animation; 
		if (anim) { 
    			anim.CrossFade(nazwa);
			} 
			rigidbody.AddForce(Vector3.left*myRozm*zarlocznosc*opor*rigidbody.mass*1.5f);
		    rigidbody.AddForce(Vector3.back*myRozm*zarlocznosc*oporb*rigidbody.mass*1.5f);
		      if(!audio.isPlaying)
		      {
		      audio.clip = fishSplashing;
			  audio.Play();
		      }
		}
	}
	
	public virtual void OnTriggerStay(Collider other)
	{
		if(other.tag=="woda")
		{
			// Drag of 2 is at most 5, so FixedUpdate applies no pulling forces while the fish
			// stays in "woda".
			gameObject.rigidbody.drag = 2;
		}
	}
	
	public virtual IEnumerator Reset()
	{
		transform.localScale = skalaPdst;
		// The fish is placed at y 0.8, x between -1 and 2 and z between -10 and 0, and its
		// Rigidbody is removed 4 seconds later.
		transform.position = new Vector3(Random.Range(-1.0f, 2.0f), 0.8f, Random.Range(-10.0f, 0.0f));
		yield return new WaitForSeconds(4);
		Destroy(rigidbody);
	}
	
	public virtual void Kilwater(){
	
	kierunek = transform.position - kamera.position;
	odleglosc = kierunek.magnitude;
	Vector3 b = kierunek / odleglosc; // This is now the normalized direction.
	// The ray stops at the fish's distance and hits only the Water layer; if it misses, no splash
	// is made.
	if(Physics.Raycast(kamera.position, b, out hit, odleglosc, maskaL))
	{
		waterS = Instantiate(Resources.Load("Ryby/WaterS", typeof(GameObject)), hit.point, Quaternion.LookRotation(b)) as GameObject;
        	waterS.transform.position = hit.point;
	}
	}
}
