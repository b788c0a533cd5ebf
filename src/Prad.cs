/*
 * While the static prad flag is true, pushes the rigidbody by (lewo, 0, back) with drag 10 below y
 * 1; at or above y 1, drag drops to 0 one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Prad : MonoBehaviour 
{
	public static bool prad = true;
	public float lewo;
	public float back;

	public virtual void FixedUpdate()
	{
		if(prad)
		if(transform.position.y < 1)
		{
		
		rigidbody.AddForce( new Vector3(lewo, 0, back));
		rigidbody.drag = 10;
		}
		else StartCoroutine(Czekaj());
	}
	
	public virtual IEnumerator Czekaj()
	{
		
		yield return new WaitForSeconds(1);
		rigidbody.drag = 0;
	}
}
