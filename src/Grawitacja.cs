/*
 * Each frame this tilts the object from the device accelerometer while easing its local rotation
 * back toward zero. It disables itself when the average frame rate over a window falls below
 * minFrames.
 */
using UnityEngine;

[System.Serializable]
public class Grawitacja : MonoBehaviour {
	private Vector3 d = Vector3.zero;
	public int speed = 1;
	public int dynamika = 1;
	public int updateInterval = 5;
	public int minFrames = 5;
	private float accum;
	private int frames;
	private float timeleft;

	public void Start() {
		timeleft = updateInterval;
	}

	public void Update() {
		transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * dynamika);
		d.z = -Input.acceleration.y;
		d.x = -Input.acceleration.x;
		d *= Time.deltaTime;
		transform.Rotate(0, d.x * speed, 0);
		transform.Rotate(-d.z * speed / 2, 0, 0);

		timeleft -= Time.deltaTime;
		// Summing timeScale/deltaTime makes accum/frames the average frames per second over the
		// window. For example, 0.02-second frames over 5 seconds average 50, and that must stay at
		// or above minFrames.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (timeleft <= 0) {
			if (accum / frames < minFrames) {
				enabled = false;
			} else {
				timeleft = updateInterval;
				accum = 0;
				frames = 0;
			}
		}
	}
}
