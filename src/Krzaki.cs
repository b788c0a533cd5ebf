/*
 * When an object tagged "przyneta" collides here and the clip isn't already playing, this
 * vibrates, sets Drganie.w and plays the sound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Krzaki : MonoBehaviour {
	private Transform myTransform;

	public void Start() {
	}

	public void Update() {
	}

	public IEnumerator OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "przyneta" && !audio.isPlaying && audio.clip.isReadyToPlay) {
			Wibracje.Wibator(20L);
			Drganie.w = true;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
		}
	}
}
