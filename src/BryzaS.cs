/*
 * Switches emission of this object's particle system on or off; Baltyk turns it off for fishing.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class BryzaS : MonoBehaviour
{

	public void Bryza(bool bryza)
	{
	if(bryza)
	 particleSystem.enableEmission = true;
	else
	 particleSystem.enableEmission = false;
	}
}
