/*
 * Handles the breaking of this object's hinge joint. A break within 2 seconds of the Ryba
 * component's startTime only sets zaciecie. A later break vibrates, plays the loaded break sound,
 * then removes the joint and, two seconds after that, the object. While the sound plays, OnGUI
 * draws the object's texture under the break texture; otherwise it draws a faded strength
 * indicator.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Zerwanie : MonoBehaviour {
private bool zerwalo;
private Texture tekstura;
private AudioClip zerwanie;
public int mstime=50;//czas wibracji w milisekundach
private Texture tex;
	public virtual void Start () {
	Renderer a=(Renderer)this.transform.GetComponentInChildren(typeof(Renderer));
	tex=a.material.GetTexture("_MainTex");
	if (!tex)
	tex=this.transform.renderer.material.GetTexture("_MainTex");
	this.gameObject.AddComponent("AudioSource");
 	zerwanie=(AudioClip)Resources.Load("zerwanieA",typeof(AudioClip));
	tekstura=(Texture)Resources.Load("zerwanieT",typeof(Texture));
	}
	public virtual IEnumerator OnJointBreak (float breakForce){
	if (this.GetComponent(typeof(Ryba)) && (Time.time-((Ryba)this.GetComponent(typeof(Ryba))).startTime)<2){
				((Ryba)this.GetComponent(typeof(Ryba))).zaciecie=true;
				yield break;
	}
	Wibracje.Wibator (mstime);
	Drganie.w=true;
	audio.clip=zerwanie;
	audio.Play();
	zerwalo=true;
	// With no loaded clip there is no wait, so the joint is removed at once.
	if (zerwanie)
	yield return new WaitForSeconds(audio.clip.length);
	zerwalo=false;
	Ryba.branie=true;
	Destroy(this.hingeJoint);
	Destroy(this.gameObject,2);
	}
	public virtual void OnGUI(){
		if (audio.isPlaying){
		float alpha = 1;
		Color textureColor = GUI.color;
		textureColor.a = alpha;
		GUI.color = textureColor;
		Rect ramka;
		ramka = new Rect(Screen.width/5,Screen.width/3, 3*Screen.width/5,Screen.width/3);
		if (tex)
		GUI.DrawTexture ( ramka, tex, ScaleMode.ScaleToFit, true, 0);
		if (zerwalo)
		GUI.DrawTexture( ramka, tekstura, ScaleMode.ScaleToFit, true, 0);
		} else {
		float alpha = 0.1f;
		Color textureColor = GUI.color;
		textureColor.a = alpha;
		GUI.color = textureColor;
		//wskaznik wytrzymalosci
		float h=1-((Localization.HookValue-Localization.mocowanie)/Localization.HookValue);
		if (h<=0.5f){//jeśli poniżej 50% jest podświetlony wskaźnik wytrzymałości
		alpha = 1;
		textureColor = GUI.color;
		textureColor.a = alpha;
		GUI.color = textureColor;}
		GUI.DrawTexture( new Rect(Screen.width-Screen.width/5,Screen.height/10, h*Screen.width/5, h*Screen.width/6), tekstura);
		}
	}
}
