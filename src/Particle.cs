/*
 * Starts with particle emission off; entering a "woda" trigger switches emission on for the length
 * of the audio clip, and touching "dno" or "krzak" sets the SpringJoint maxDistance to the current
 * distance from szczytowka.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Particle : MonoBehaviour 
{
	public GameObject szczytowka;
	
	public virtual void Start ()
	{		
		particleSystem.enableEmission = false;		
	}
	
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		// The isPlaying check keeps overlapping entries from restarting the sound and the
		// emission.
		if(other.tag=="woda" && !audio.isPlaying && audio.clip.isReadyToPlay)
		{
			particleSystem.enableEmission = true;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
		    particleSystem.enableEmission = false;
		}
		if(other.tag=="dno" || other.tag=="krzak")
		{
			(GetComponent(typeof(SpringJoint)) as SpringJoint).maxDistance = Vector3.Distance(transform.position, szczytowka.transform.position);
		}
	}
}
