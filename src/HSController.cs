/*
 * Posts and fetches high scores through Unity's WWW inside coroutines, which the caller must run
 * with StartCoroutine. postScore signs the name and score with an MD5 of name, score text and the
 * key. getScores stores the server reply in formText.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HSController : MonoBehaviour {
	private string secretKey = "YOUR_SECRET_KEY";
	private string addScoreUrl = "http://scores.example/zik/addscore.php?";
	private string highscoreUrl = "http://scores.example/zik/display.php?";
	private string highscore_url;
	public string formText = string.Empty;

	public void Start() {
	}

	public IEnumerator postScore(string table, string name, string columName, float score) {
		// Invariant culture keeps a dot as the decimal separator. The same string goes into both
		// the hash and the score parameter, so both sides see identical text.
		string wynik = score.ToString(System.Globalization.CultureInfo.InvariantCulture);
		string hash = Md5.Md5Sum(name + wynik + secretKey);
		highscore_url = addScoreUrl + "name=" + WWW.EscapeURL(name) + "&score=" + wynik + "&hash=" + hash
			+ "&device=" + SystemInfo.deviceUniqueIdentifier + "&table=" + table + "&columName=" + columName;
		WWW hs_post = new WWW(highscore_url);
		// The coroutine pauses here until the request finishes or fails.
		yield return hs_post;
		if (!string.IsNullOrEmpty(hs_post.error)) print("There was an error posting the high score: " + hs_post.error);
	}

	public IEnumerator getScores(string table, string columName, string name) {
		// formText changes only on success, so after an error the previous text stays.
		gameObject.guiText.text = "Loading";
		highscore_url = highscoreUrl + "table=" + table + "&columName=" + columName + "&name=" + WWW.EscapeURL(name)
			+ "&device=" + SystemInfo.deviceUniqueIdentifier + "&przeciwnikName=" + WWW.EscapeURL(Localization.przeciwnikName);
		WWW hs_get = new WWW(highscore_url);
		yield return hs_get;
		if (!string.IsNullOrEmpty(hs_get.error)) print("Błąd przy pobieraniu danych " + hs_get.error);
		else formText = hs_get.text;
	}
}
