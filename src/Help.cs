/*
 * Drives a blinking hint that steps through tutorial stages, snapping to fixed positions based on
 * static flags in Uchwyt, Ryba.branie and the net flag on dotknij. The counter i cycles 0 to 10 to
 * animate small offsets and scale changes. Once Localization.waluta is nonzero, Czekaj removes the
 * object after five seconds. OnGUI offers a help button while waluta is 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Help : MonoBehaviour {
	public Texture texHelp;
	public GUISkin guiSkin;
	public Transform agrafka;
	private bool zalozprzynete = true;
	private bool ustawhamulec = true;
	private bool zlaprybe = true;
	private bool siatka;
	private bool klik = true;
	private int i = 10;
	public Uchwyt uchwyt;
	public Dotknij dotknij;

	public void Start() {
		klik = true;
	}

	public void Update() {
		if (Localization.waluta != 0) StartCoroutine(Czekaj());
		// The hint is visible during the first second of every two-second cycle.
		if (Time.time % 2 < 1) gameObject.renderer.enabled = true;
		else gameObject.renderer.enabled = false;

		if (zalozprzynete) {
			// The first stage lasts until Uchwyt.flagaGUI clears, and zalozprzynete is never set
			// true again.
			if (!Uchwyt.flagaGUI) zalozprzynete = false;
		} else if (ustawhamulec && Uchwyt.hamulec == 0.3f) {
			transform.position = new Vector3(0.62f, 3.78f, 8);
			// The position is reset each frame, then shifted by i/10 times deltaTime. i wraps from
			// 11 back to 0.
			transform.Translate(Vector3.left * i / 10f * Time.deltaTime);
			i++;
			if (i > 10) i = 0;
		} else if (uchwyt.rotateTouchPad.tapCount == 0 && Uchwyt.rzut && zlaprybe) {
			transform.position = new Vector3(0.32f, 2.97f, 8);
			transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
			// Slerp with t of 1 returns the target, so the rotation snaps immediately.
			transform.rotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(90, 0, 0), 1);
		} else if (transform.localScale.z < 0.3f && Uchwyt.rzut && zlaprybe) {
			i++;
			if (i > 10) i = 0;
			// Depth scale grows by i/30. At i of 7 it reaches about 0.303, so on the next frame
			// this branch fails and the next branch resets i and the scale.
			transform.localScale = new Vector3(0.07f, 0.07f, 0.07f + i / 30f);
			transform.position = new Vector3(0.65f, 1.11f, 4.5f);
			transform.rotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 180, 0), 1);
		} else if (Uchwyt.rzut && zlaprybe) {
			i = 0;
			transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
			transform.position = new Vector3(0.32f, 3, 8);
			transform.rotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(270, 180, 0), 1);
		} else if (!uchwyt.moveTouchPad.IsFingerDown() && zlaprybe) {
			transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
			transform.rotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(270, 180, 0), 1);
			transform.position = new Vector3(0.88f, 2.7f, 8);
			transform.Translate(-Vector3.up * i / 10f * Time.deltaTime);
			i++;
			if (i > 10) i = 0;
		}

		// This second chain runs independently of the stage chain above and can override its
		// position on the same frame.
		if (!Ryba.branie && Uchwyt.rzut && !dotknij.flagaSiatka) {
			zlaprybe = false;
			transform.position = new Vector3(agrafka.localPosition.x, agrafka.localPosition.y, agrafka.localPosition.z);
			transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
			transform.rotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(90, 0, 0), 1);
		} else if (dotknij.flagaSiatka && !zlaprybe) {
			siatka = true;
			transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
			transform.position = new Vector3(0.32f, 3, 8);
			transform.rotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(90, 0, 0), 1);
		} else if (Ryba.branie && Uchwyt.rzut && !dotknij.flagaSiatka && siatka) {
			// Help turns itself off after a bite occurs while cast, once the net has been seen and
			// is no longer active.
			enabled = false;
		} else {
			zlaprybe = true;
		}
	}

	public void OnGUI() {
		GUI.skin = guiSkin;
		if (Localization.waluta == 0 && Uchwyt.flagaGUI && klik
			&& GUI.Button(new Rect(Screen.width - Screen.width / 5, Screen.width / 5, Screen.width / 5, Screen.width / 5), texHelp)) {
			string a = "https://youtu.be/fEtOOwK5zU4?t=1m46s";
			if (Application.systemLanguage.ToString() != "Polish") a = "https://youtu.be/fEtOOwK5zU4?t=1m46s";
			Application.OpenURL(a);
			klik = false;
		}
	}

	public IEnumerator Czekaj() {
		yield return new WaitForSeconds(5);
		gameObject.renderer.enabled = false;
		enabled = false;
		Destroy(gameObject);
	}
}
