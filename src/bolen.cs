using UnityEngine;

[System.Serializable]
public class bolen: MonoBehaviour {
private float minuta;
	
public string lowisko="POLAND rz.Odra";
	
public int lewel;
	
public string zlapRybe="Bolen";
	
[System.NonSerialized]
public static bool zaliczone=false;
[System.NonSerialized]
public static float scores=0;
[System.NonSerialized]
public static float mgla=15.5f;
	
  	public virtual void Start(){
		RenderSettings.fogEndDistance=mgla;
		Menu.aktualnyLewel=lewel;
		Localization.lowisko=lowisko;
		scores=0;
  }
public virtual void Update(){
  // Every 4 seconds the fog end moves 0.01 further until it reaches Localization.zasieg. The pitch rises
  // 0.002 until it reaches 1.
  if (Time.time-minuta>4)
  if(RenderSettings.fogEndDistance<Localization.zasieg){
  mgla+=0.01f;
  RenderSettings.fogEndDistance=mgla;
	if (audio.pitch<1)
	audio.pitch=audio.pitch+0.002f;
	minuta=Time.time;
  }
  }
}
