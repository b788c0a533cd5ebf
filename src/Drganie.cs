/*
 * Once the static flag w is set, clears it and pushes the rigidbody five times with force 1000,
 * alternating down and up, nasekunde seconds apart.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Drganie : MonoBehaviour
{
	[System.NonSerialized]
	public static bool w;
	public float nasekunde;

	public void Update()
	{
	if(w)
		StartCoroutine(Drgaj(5));
	}
	public IEnumerator Drgaj(float time)
	{
	w = false;
	int moc = 1000;
	int i = 0;
	while(i<time)
	{
	
	rigidbody.AddForce(-Vector3.up*moc);
	yield return new WaitForSeconds(nasekunde);
	moc *= -1;
	i++;
	}

	}
	
}
