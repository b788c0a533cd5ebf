/*
 * Sets up a bait at Start: it tags it "przyneta", adds Rigidbody, Zerwanie and HingeJoint, makes
 * its collider a trigger and stores its original scale. ustawPrzynete(m) then scales it by mass,
 * moves it onto the object named "Agrafka" and hinges it there, with a breakForce of
 * Localization.HookValue plus 0.5. Each Update writes the distance to Agrafka into the static
 * Localization fields and wears down breakForce while that distance is large.
 */
using UnityEngine;

[System.Serializable]
public class Przyneta : MonoBehaviour 
{
	public string nazwa;
	public int[] skutecznosc;
	public int cena = 1;
	
	public float masaPrzynetyWz = 0.1f;
		
	private GameObject agrafka;
	private Vector3 skalaWzor;
	
	public virtual void Start()
	{
		if(nazwa == string.Empty)
		nazwa = this.gameObject.name;
		
		
		gameObject.tag="przyneta";
		gameObject.AddComponent("Rigidbody");
		gameObject.AddComponent("Zerwanie");
		agrafka = GameObject.Find("Agrafka");
		
		gameObject.collider.isTrigger = true;
		gameObject.rigidbody.mass = masaPrzynetyWz ;
		gameObject.rigidbody.drag = 0.1f;
		skalaWzor = gameObject.transform.localScale;
		
		
		gameObject.AddComponent(typeof(HingeJoint));
		
	}
	
	public virtual void Update ()
	{
		if(agrafka)
		{
		if(hingeJoint)
		{
		Localization.naprezenie = Vector3.Distance(transform.position, agrafka.transform.position);
		
		if(Localization.naprezenie > 2.5f)
		hingeJoint.breakForce -= 0.01f;
		Localization.mocowanie = hingeJoint.breakForce;
		Localization.napr = Localization.naprezenie;
		}
		else
		{
		Localization.napr = 0;
		Localization.naprezenie = 0;
		}
		// napr has already taken the uncapped distance, so only naprezenie is capped at 0.5.
		if(Localization.naprezenie > 0.5f)
		Localization.naprezenie = 0.5f;
		}
		
		if(rigidbody)
		if(transform.position.y < 1)
		rigidbody.drag = 5;
		else if(Uchwyt.canJump)
		rigidbody.drag = 0.1f;
	}
	
	public virtual void ustawPrzynete(float m)
	{	
	        	if(agrafka)
	       	 	  	{
	       	 	  	Localization.przyneta = nazwa;
	       		  		rigidbody.mass = m;
	        			 
	        			// The scale is reset to the stored value first, so repeated calls don't
	        			// compound.
	        			transform.localScale=skalaWzor;
						// The factor grows by 1 for each unit of mass above 0.1: m = 0.1 keeps the
						// stored scale, and m = 0.6 makes it 1.5 times larger.
						float s = ((m - 0.1f)*1f)+1;
						transform.localScale *= s;
	       		  		
	       		  		gameObject.collider.isTrigger = false;
	       		  		
	       		  		transform.position = agrafka.gameObject.transform.position;
	       		  		hingeJoint.connectedBody = agrafka.rigidbody;
	       		  		}
	       		  		
	       		  	 // These steps run even without Agrafka, and the axis always ends as (0, 0,
	       		  	 // 1).
	       		  	 Vector3 wsp1 = hingeJoint.anchor;
	       		  		  	wsp1.y = 0;
	   						hingeJoint.anchor=wsp1;
	   						
	   						Vector3 wsp2 = hingeJoint.axis;
	       		  		  	wsp2.z = 1;
	   						hingeJoint.axis = wsp2;
	       		  		  	
	       		  		  	Vector3 wsp = hingeJoint.axis;
	       		  		  	wsp.y = 0;
	   						hingeJoint.axis = wsp;
	       		  		  	
	       		  		  	Vector3 wsp3 = hingeJoint.axis;
	       		  		  	wsp3.x = 0;
	   						hingeJoint.axis = wsp3;
	       		  		  	

	       		  		  	hingeJoint.breakForce = Localization.HookValue+0.5f;
	       		  		  	hingeJoint.breakTorque = Mathf.Infinity;
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag=="woda")
		{
			gameObject.rigidbody.drag = 0.1f;
		}
		
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag=="dno")
		{
			gameObject.rigidbody.drag = 10;
		}
		if(other.gameObject.tag=="krzak" && hingeJoint)
		{
			// Each hit on "krzak" takes 0.1 off the joint's breakForce.
			hingeJoint.breakForce -= 0.1f;
		}
	}
}
