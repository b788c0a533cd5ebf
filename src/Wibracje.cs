/*
 * Gets the Android vibrator service through the current activity at Start and keeps it in a static
 * field, so Wibator can vibrate for a given number of milliseconds from any code.
 */
using UnityEngine;

[System.Serializable]
public class Wibracje : MonoBehaviour {
   	public static AndroidJavaObject wibrator;
 
	public virtual void Start () {
		AndroidJavaClass unityPlayer;
		AndroidJavaObject currentActivity;
		unityPlayer=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity=unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		wibrator=currentActivity.Call<AndroidJavaObject>("getSystemService",new object[]{"vibrator"});
	}
	
	public virtual void _Dummy () {
		Handheld.Vibrate();
	}
	public static void Wibator (long time) {
		// Before Start has run, wibrator is null and nothing vibrates.
		if (wibrator!=null)
   		wibrator.Call("vibrate", new object[]{time});
	}
}
