/*
 * Spins and shows the reel while the static speed is nonzero, with audio pitch set to speed/80;
 * speed 40 gives 0.5. At zero it hides the reel and stops its sound and the "korba" animation.
 */
using UnityEngine;

[System.Serializable]
public class Kolowrotek : MonoBehaviour {
	public static int speed;
	private Animation anim;

	public void Start() {
		anim = GameObject.Find("Multiplikator").animation;
	}

	public void Update() {
		if (speed != 0) {
			transform.Rotate(0, 0, -speed * 2f * Time.deltaTime);
			renderer.enabled = true;
			audio.pitch = speed / 80f;
			anim.Play("korba");
			if (!audio.isPlaying && audio.clip.isReadyToPlay) {
				audio.loop = true;
				audio.Play();
			}
		} else {
			renderer.enabled = false;
			audio.Stop();
			anim.Stop();
		}
	}
}
