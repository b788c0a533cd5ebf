using UnityEngine;
using Soomla.Store;
using Reklamy;

/// <summary>
/// The game's persistent services. It lives in the first scene and survives scene loads: it holds
/// the music, reads what the billing library says is owned, hands the menus' ad requests on to the
/// ad service and reads the camera and storage permissions.
/// </summary>
[System.Serializable]
public class Foo : MonoBehaviour {
	public static AudioSource muza;
	/// <summary>2 when the full version is owned, 1 in the free version with ads.</summary>
	public static int Full;
	public static bool Boszkowo;
	public static bool Sola;
	public static bool Ebro;
	public static bool Baltyk;
	/// <summary>Raised once for each bought 100 $FA pack; Sklep turns it into the $FA.</summary>
	public static bool OK;
	public static bool wyzerowana;
	public static bool videoR;
	public static bool video;
	public static float kasaRek;
	public static bool inter;
	public static bool baner;
	public static bool zezwolenia;

	public void Awake() {
		// Loading the first scene again brings a second Foo; the first one keeps its music.
		if (muza) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		muza = audio;
		Update();
	}

	public void Update() {
		Boszkowo = StoreInventory.GetItemBalance(PhyreAssets.BOSZKOWO.ItemId) > 0;
		Sola = StoreInventory.GetItemBalance(PhyreAssets.SOLA.ItemId) > 0;
		Ebro = StoreInventory.GetItemBalance(PhyreAssets.EBRO.ItemId) > 0;
		Baltyk = StoreInventory.GetItemBalance(PhyreAssets.BALTYK.ItemId) > 0;
		Full = StoreInventory.GetItemBalance(PhyreAssets.FULL.ItemId) > 0 ? 2 : 1;
		if (StoreInventory.GetItemBalance(PhyreAssets.STO_PACK.ItemId) > 0) {
			StoreInventory.TakeItem(PhyreAssets.STO_PACK.ItemId, 1);
			OK = true;
		}

		// video is set by a menu's press; the reward lands in kasaRek for the menus to collect.
		if (video) {
			video = false;
			kasaRek += AdService.ShowRewardedVideo();
		}
		videoR = AdService.RewardedVideoReady;
		if (inter) {
			inter = false;
			AdService.ShowInterstitial();
		}
		if (baner) {
			baner = false;
			AdService.ShowBanner();
		}

		AndroidJavaObject aktywnosc = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		zezwolenia = aktywnosc.Call<int>("checkSelfPermission", "android.permission.CAMERA") == 0
			&& aktywnosc.Call<int>("checkSelfPermission", "android.permission.WRITE_EXTERNAL_STORAGE") == 0;
	}
}
