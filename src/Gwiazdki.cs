/*
 * Draws a column of star textures down the right screen edge, one for each level threshold that
 * Lowiska.dostepnyLewel has passed. Start first raises that static value to at least
 * Menu.aktualnyLewel.
 */
using UnityEngine;

[System.Serializable]
public class Gwiazdki : MonoBehaviour {
	public Texture gwiazdka;

	public void Start() {
		// This only ever raises the stored level and never lowers it.
		if (Lowiska.dostepnyLewel < Menu.aktualnyLewel) Lowiska.dostepnyLewel = Menu.aktualnyLewel;
	}

	public void OnGUI() {
		Rect a;
		if (Lowiska.dostepnyLewel > 2) {
			// Each star is a square with side Screen.width/10, using integer division, and star n
			// sits n squares down. At width 800 the stars are 80 pixels, so the third star is
			// drawn at y 160.
			a = new Rect(Screen.width - Screen.width / 10, 0, Screen.width / 10, Screen.width / 10);
			GUI.DrawTexture(a, gwiazdka);
		}
		if (Lowiska.dostepnyLewel > 3) {
			a = new Rect(Screen.width - Screen.width / 10, Screen.width / 10, Screen.width / 10, Screen.width / 10);
			GUI.DrawTexture(a, gwiazdka);
		}
		if (Lowiska.dostepnyLewel > 4) {
			a = new Rect(Screen.width - Screen.width / 10, 2 * Screen.width / 10, Screen.width / 10, Screen.width / 10);
			GUI.DrawTexture(a, gwiazdka);
		}
		if (Lowiska.dostepnyLewel > 5) {
			a = new Rect(Screen.width - Screen.width / 10, 3 * Screen.width / 10, Screen.width / 10, Screen.width / 10);
			GUI.DrawTexture(a, gwiazdka);
		}
		if (Lowiska.dostepnyLewel > 6) {
			a = new Rect(Screen.width - Screen.width / 10, 4 * Screen.width / 10, Screen.width / 10, Screen.width / 10);
			GUI.DrawTexture(a, gwiazdka);
		}
		if (Lowiska.dostepnyLewel > 7) {
			a = new Rect(Screen.width - Screen.width / 10, 5 * Screen.width / 10, Screen.width / 10, Screen.width / 10);
			GUI.DrawTexture(a, gwiazdka);
		}
		// The thresholds skip 8. Levels 8 and 9 both show six stars, and level 10 shows seven.
		if (Lowiska.dostepnyLewel > 9) {
			a = new Rect(Screen.width - Screen.width / 10, 6 * Screen.width / 10, Screen.width / 10, Screen.width / 10);
			GUI.DrawTexture(a, gwiazdka);
		}
	}
}
