/*
 * Moves a character toward a current target each frame and plays parts of its "skacze" and "wacha"
 * clips when one-shot static flags are set. Because the flags are static, every instance of this
 * class shares them. Update clears each set flag in a fixed order and starts its animation, and a
 * coroutine later stops all animation after a delay measured in fiftieths of the default clip's
 * length. A collision switches the target to the flee point and turns the component off after five
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lisek : MonoBehaviour
{
	public Animation animacja;
	public CharacterController controller;
	public Transform myTransform;
	public Vector3 moveDirection = Vector3.zero;
	public Transform targetPrzybiegl;
	public Transform targetUcieka;
	public Transform targetWacha;
	
	private Transform target;
	
	public float speed = 0.01f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	
	[System.NonSerialized]
	public static bool wstaje;
	[System.NonSerialized]
	public static bool Lurk;
	[System.NonSerialized]
	public static bool biegnie;
	[System.NonSerialized]
	public static bool wacha;
	[System.NonSerialized]
	public static bool patrzy;
	[System.NonSerialized]
	public static bool Surprised;
	[System.NonSerialized]
	public static bool Roll;
	
	public AudioClip FleeSound;
	public AudioClip BarkSound;
	public AudioClip wachaA;
	public AudioClip patrzyA;
	public AudioClip SurpriseSound;
	
	private int i;
	
	public void Awake()
	{
		myTransform = transform;	
	}
	
	public void Start ()
	{	
		wstaje = false;
		Lurk = false;
		biegnie = true;
		wacha = false;
		patrzy = false;	
		Surprised = false;	
		Roll = false;	
		
		target = targetWacha;
		
		animacja = (Animation)GetComponent("Animation");
		animation["skacze"].time = 0.0f;
		animacja.Play("skacze");
		
		controller = GetComponent<CharacterController>();
	}
	
	public void Update ()
	{
		
			// At the default speed of 0.01 the slerp factor is about 0.00033 per frame at 60 fps,
			// so turning is very gradual.
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                                                Quaternion.LookRotation(target.position - 
                                                          myTransform.position),2*speed*Time.deltaTime);
			
			
			
				// Motion is always along the current facing, so the path curves as the rotation
				// catches up; it halts within 0.5 units of the target.
				if(Vector3.Distance(target.position,myTransform.position)>0.5f)
					{   	
					moveDirection = transform.transform.forward * speed;
    				controller.Move(moveDirection * Time.deltaTime);
					}
		
		if(Roll==true)
			{
				Roll = false;	
				// The integer upper bound is exclusive, so this yields 1 to 5, one value per flag.
				int wybor = Random.Range(1,6);
	
				if(wybor==1) 
					wstaje = true;
					
				if(wybor==2) 
					Lurk = true;
					
				if(wybor==3) 
					biegnie = true;
					
				if(wybor==4) 
					wacha = true;
					
				if(wybor==5) 
					patrzy = true;
			}
			
			
		if(wstaje==true)
			{
				wstaje = false;
				
				animation["skacze"].time = (animation.clip.length/50)*4;
				animation["skacze"].speed = 0.5f;
				animation.Play("skacze");
				
				// Counts stand-ups: i reaches 4 on the fourth one, which barks and resets the
				// count.
				i++;
				
				if(i>3)
				{
				audio.clip = BarkSound;
				audio.Play();
				i = 0;
				}
				
				StartCoroutine(WaitAndStopAnimation(animation.clip.length/50*3));
			}
				
		if(Lurk==true)
			{					
				Lurk = false;
				
				animation["skacze"].time = 0.0f;
				animation["skacze"].speed = 1.0f;
				animation.Play("skacze");
				
				StartCoroutine(WaitAndStopAnimation(animation.clip.length/50*4));
					
			}	
				
		if(biegnie==true)
			{
				biegnie = false;
				
				// Swaps between the two points; if the target is the flee point it is kept. Start
				// sets this flag, so the first frame heads to targetPrzybiegl.
				if(target==targetWacha)
					target = targetPrzybiegl;
				else if(target == targetPrzybiegl)
					target = targetWacha;
				
				animation["skacze"].time = (animation.clip.length/50)*7;
				animation["skacze"].speed = 1.0f;
				animation.Play("skacze");
			}	
				
		if(wacha==true)
			{
				wacha = false;
				target = targetWacha;
				
				animation["wacha"].speed = 0.5f;				
				animation.Play("wacha");
				audio.clip = wachaA;
				audio.PlayDelayed(0.5f);
				
				// Dividing by 0.5 doubles the wait to match half-speed playback.
				StartCoroutine(WaitAndStopAnimation(animation.clip.length/50*30/0.5f));
			}	
				
		if(patrzy==true)
			{
				patrzy = false;
				
				animation["wacha"].speed = 1.0f;
				animation["wacha"].time = (animation.clip.length/50)*30;
				animation.Play("wacha");
				audio.clip = patrzyA;
				audio.Play();
				
				StartCoroutine(WaitAndStopAnimation(animation.clip.length/50*10));
			}	
				
		if(Surprised==true)
			{
				Surprised= false;
				
				animation["wacha"].speed = 1.0f;
				animation["wacha"].time = (animation.clip.length/50)*30;
				animation.Play("wacha");
				audio.clip = SurpriseSound;
				audio.Play();
				
				StartCoroutine(WaitAndStopAnimation(animation.clip.length/50*10));
			}	
				
	}
	
	public IEnumerator WaitAndStopAnimation(float czas)
		{
			yield return new WaitForSeconds (czas);				
			// Stops every animation on the object, including one started after this wait began.
			animation.Stop();
		}
		
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator.
	/// </summary>
	public IEnumerator OnCollisionEnter (Collision other)
	{
		audio.clip = FleeSound;
		audio.Play();
		
		target = targetUcieka;
		biegnie = true;
		
		yield return new WaitForSeconds(5.0f);
		enabled = false;
	}
}
