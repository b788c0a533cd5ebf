/*
 * Drives tilt-and-touch control of a line that runs from this object to the agrafka object through
 * a SpringJoint, and draws its HUD. Update tilts the transform from the accelerometer. It uses
 * rotateTouchPad taps to set the joint's maxDistance to Localization.zasieg, and while
 * moveTouchPad is held it changes maxDistance and sets Kolowrotek.speed. OnGUI draws a distance
 * bar, a hamulec slider under a tension gauge, and a timed money and checkbox panel. Static flags
 * such as flagaGUI, rzut, canJump, hamulec and czekajSakwa are shared with other classes. Escape,
 * or the corner button, opens a short window in which a second press saves and loads the Menu
 * scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Uchwyt : Localization {
  public UnityEngine.GameObject agrafka;
  public UnityEngine.GUISkin skin1;
  public UnityEngine.GUISkin skin2;
  public UnityEngine.GUISkin skin3;
  public Joystick moveTouchPad;
  public Joystick rotateTouchPad;
  public int speed = 1;
  public int dynamika = 1;
  /// <summary>
  /// Gates Update's controls and most of OnGUI, and Start sets it back to true.
  /// </summary>
  [NonSerialized]
  public static bool flagaGUI = true;
  private UnityEngine.Quaternion rotacja = UnityEngine.Quaternion.Euler(0, 0, 0);
  private UnityEngine.Quaternion rotacjaL = UnityEngine.Quaternion.Euler(0, 0, 0);
  [NonSerialized]
  public static bool rzut;
  [NonSerialized]
  public static float hamulec = 0.3f;
  [NonSerialized]
  public static bool canJump;
  private UnityEngine.Vector3 dir = UnityEngine.Vector3.zero;
  private Joystick touchPad;
  private UnityEngine.AudioClip audioham;
  private UnityEngine.AudioClip audiomach;
  private UnityEngine.AudioClip audiokasa;
  /// <summary>
  /// Lets CzekajSakwa start the money sound only while true.
  /// </summary>
  private bool jeden = true;
  private float dystans;
  [NonSerialized]
  public static bool czekajSakwa;
  public UnityEngine.Texture wSiatce;
  public UnityEngine.Texture checkboxO;
  public UnityEngine.Texture checkbox;
  private bool wyjscie;
  /// <summary>
  /// The previous and current samples of naprezenie are refreshed about once a second, and the
  /// gauge lerps between them by t.
  /// </summary>
  private float _naprezenieW;
  private float naprezenieW;
  private float t;
  private bool esc;
  public UnityEngine.Texture escT;
  public override void Start() {
    base.Start();
    // A value of -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on.
    UnityEngine.Screen.sleepTimeout = -1;
    if (Localization.Marka) UnityEngine.GameObject.Find("Wedzisko2").transform.renderer.material.SetTexture("_MainTex", Localization.Marka);
    skin1.horizontalSliderThumb.fixedHeight = UnityEngine.Screen.width / 8;
    skin1.horizontalSliderThumb.fixedWidth = UnityEngine.Screen.width / 8;
    // Heights above 1600 pass both checks, so the Fonts2 version replaces the Fonts one.
    if (UnityEngine.Screen.height > 800) {
      skin1.font = (UnityEngine.Font)UnityEngine.Resources.Load("Fonts/" + skin1.font.name, typeof(UnityEngine.Font));
      skin2.font = (UnityEngine.Font)UnityEngine.Resources.Load("Fonts/" + skin2.font.name, typeof(UnityEngine.Font));
    }
    if (UnityEngine.Screen.height > 1600) {
      skin1.font = (UnityEngine.Font)UnityEngine.Resources.Load("Fonts2/" + skin1.font.name, typeof(UnityEngine.Font));
      skin2.font = (UnityEngine.Font)UnityEngine.Resources.Load("Fonts2/" + skin2.font.name, typeof(UnityEngine.Font));
    }
    flagaGUI = true;
    audioham = (UnityEngine.AudioClip)UnityEngine.Resources.Load("hamulec", typeof(UnityEngine.AudioClip));
    audiomach = (UnityEngine.AudioClip)UnityEngine.Resources.Load("mach", typeof(UnityEngine.AudioClip));
    audiokasa = (UnityEngine.AudioClip)UnityEngine.Resources.Load("kasa", typeof(UnityEngine.AudioClip));
    // The range is truncated to an int, so a HookValue of 12.7 gives 52.
    Localization.zasieg = (int)(Localization.HookValue + 40);
  }
  
  /// <summary>
  /// Disabling this component stops both Update and OnGUI.
  /// </summary>
  public virtual void OnEndGame() {
    moveTouchPad.Disable();
    if (rotateTouchPad) rotateTouchPad.Disable();
    this.enabled = false;
  }
  
  public override void Update() {
    // 0.5 * deltaTime * 2 equals deltaTime, so t passes 1 after about one second.
    this.t += 0.5f * UnityEngine.Time.deltaTime * 2;
    if (!(this.t <= 1)) {
      this._naprezenieW = this.naprezenieW;
      this.naprezenieW = Localization.naprezenie;
      this.t = 0;
    }
    if (flagaGUI) {
      // Eases toward a 10 degree pitch at rate dynamika, and the accelerometer rotations below are
      // applied on top each frame.
      this.transform.localRotation = UnityEngine.Quaternion.Slerp(this.transform.localRotation, UnityEngine.Quaternion.Euler(10, 0, 0), UnityEngine.Time.deltaTime * dynamika);
      this.dir.z = UnityEngine.Input.acceleration.y;
      this.dir.x = UnityEngine.Input.acceleration.x;
      // Scaling by deltaTime makes the tilt turn rate independent of frame rate; dir.x is used
      // again for the sideways force.
      this.dir *= UnityEngine.Time.deltaTime;
      this.transform.Rotate(0, this.dir.x * speed * 15, 0);
      this.transform.Rotate(-this.dir.z * speed * 40, 0, 0);
      if (UnityEngine.Input.GetKeyDown("escape")) esc = true;
      // Czekaj clears esc before its first yield, so one press starts it only once.
      if (esc && rzut && !wyjscie) {
        StartCoroutine(Czekaj());
        Lisek.Surprised = true;
      }
      if (agrafka) {
        UnityEngine.SpringJoint suw1 = (UnityEngine.SpringJoint)agrafka.GetComponent(typeof(UnityEngine.SpringJoint));
        dystans = suw1.maxDistance;
        // Below 1.5 the collider turns solid and rzut is set; otherwise it stays a trigger.
        if (!(suw1.maxDistance >= 1.5f)) {
          rzut = true;
          agrafka.collider.isTrigger = false;
        }
        else agrafka.collider.isTrigger = true;
        // A tap while the distance is under 2 arms canJump, and the cast fires on the first frame
        // the tap count is back to 0.
        if (rotateTouchPad.tapCount != 0 && !(dystans >= 2)) {
          canJump = true;
        }
        if (rotateTouchPad.tapCount == 0 && canJump) {
          Lisek.wstaje = true;
          // Casting pays the line straight out to the full range, Localization.HookValue + 40 as set in Start.
          suw1.maxDistance = Localization.zasieg;
          this.audio.clip = audiomach;
          if (!this.audio.isPlaying && this.audio.clip.isReadyToPlay) this.audio.Play();
          canJump = false;
          rzut = false;
        }
        if (moveTouchPad.IsFingerDown()) {
          int direction = 1;
          // Direction flips only when 2 * naprezenie is strictly between hamulec and 1. With
          // hamulec 0.3, a naprezenie of 0.25 gives 0.5, which reverses and plays audioham, while
          // 0.1 gives 0.2 and 0.5 gives 1.0, and both stay forward.
          if (!(Localization.naprezenie * 2 <= hamulec) && !(Localization.naprezenie * 2 >= 1)) {
            direction = -1;
            this.audio.clip = audioham;
            if (!this.audio.isPlaying && this.audio.clip.isReadyToPlay) this.audio.Play();
          }
          // The pad's y is scaled by 100, signed by direction and truncated to an int.
          Kolowrotek.speed = (int)(100 * moveTouchPad.position.y * direction);
          StartCoroutine(moveTouchPad.PlayAnim());
          // With direction 1 and positive y, maxDistance shrinks by y * deltaTime per frame, and
          // it grows when either sign is reversed; at 0.5 or less it is pinned to 0.5.
          if (!(dystans <= 0.5f)) {
            suw1.maxDistance = suw1.maxDistance - direction * moveTouchPad.position.y * UnityEngine.Time.deltaTime;
            agrafka.rigidbody.AddForce(UnityEngine.Vector3.left * this.dir.x * 15 * speed);
          }
          else suw1.maxDistance = 0.5f;
        }
        else Kolowrotek.speed = 0;
      }
    }
  }
  
  /// <summary>
  /// Puts the delimiter between elements only, so [1,2,3] with "," gives "1,2,3"; an empty array
  /// returns null.
  /// </summary>
  public virtual string pack(UnityScript.Lang.Array arr, string delimiter) {
    string str = null;
    for (int i = 0; i < arr.length; i++) if (i < arr.length - 1) str += arr[i] + delimiter; else str += arr[i];
    return str;
  }
  
  public Uchwyt() {
  }
  
  public virtual void OnGUI() {
    if (flagaGUI) {
      UnityEngine.GUI.skin = skin3;
      // The escT button is a square in the top-left corner, one seventh of the screen width on
      // each side.
      if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width / 7, UnityEngine.Screen.width / 7), escT)) esc = true;
      UnityEngine.GUI.skin = skin1;
      if (agrafka) {
        UnityEngine.GUI.Box(new UnityEngine.Rect(0, 10, UnityEngine.Screen.width, UnityEngine.Screen.height / 25), Localization.lowisko + " " + Localization.przyneta + " Lb" + Localization.HookValue.ToString("0.0") + " " + dystans.ToString("00") + "/" + Localization.zasieg.ToString("00") + "m");
        // Fill width is the screen width times dystans over zasieg, so on a 1080-wide screen with
        // 26 of 52 m it is 540 px.
        UnityEngine.GUI.Box(new UnityEngine.Rect(0, 10, (float)UnityEngine.Screen.width / Localization.zasieg * dystans, UnityEngine.Screen.height / 25), "                                                                           ");
      }
      UnityEngine.Color temp_color = UnityEngine.GUI.color;
      temp_color.a = 0.5f;
      UnityEngine.GUI.color = temp_color;
      // The slider is drawn at half alpha in the same rect as the gauge below it.
      hamulec = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 10, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 32), hamulec, 0.1f, 1f);
      // The gauge is drawn opaque only once 2 * naprezenie exceeds hamulec.
      if (!(Localization.naprezenie * 2 <= hamulec)) {
        UnityEngine.Color temp_color0 = UnityEngine.GUI.color;
        temp_color0.a = 1;
        UnityEngine.GUI.color = temp_color0;
      }
      // The thumb size is the lerped tension on a 0 to 0.5 range, so 0.5 fills the bar, which
      // matches the doubling used in the hamulec checks.
      UnityEngine.GUI.HorizontalScrollbar(new UnityEngine.Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 10, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 32), 0, UnityEngine.Mathf.Lerp(this._naprezenieW, this.naprezenieW, this.t), 0, 0.5f);
      UnityEngine.Color temp_color1 = UnityEngine.GUI.color;
      temp_color1.a = 1;
      UnityEngine.GUI.color = temp_color1;
      // The panel stays up until CzekajSakwa clears the flag, after the clip's length plus 2
      // seconds.
      if (czekajSakwa) {
        UnityEngine.GUI.skin = skin2;
        // The money label grows by Localization.waluta pixels on both axes and is shifted left and up by the
        // same amount so it stays anchored.
        UnityEngine.Rect TextRect = new UnityEngine.Rect(UnityEngine.Screen.width - UnityEngine.Screen.width / 5 - Localization.waluta, UnityEngine.Screen.height / 2 - UnityEngine.Screen.width / 5 - Localization.waluta, UnityEngine.Screen.width / 5 + Localization.waluta, UnityEngine.Screen.width / 5 + Localization.waluta);
        UnityEngine.Rect CheckRect = new UnityEngine.Rect(UnityEngine.Screen.width - UnityEngine.Screen.width / 5, UnityEngine.Screen.height / 2, UnityEngine.Screen.width / 5, UnityEngine.Screen.width / 5);
        UnityEngine.GUI.Label(TextRect, Localization.waluta.ToString("0.00"));
        UnityEngine.GUI.skin = skin1;
        // bolen.zaliczone chooses the filled or the open checkbox drawn over wSiatce.
        if (bolen.zaliczone) {
          UnityEngine.GUI.DrawTexture(CheckRect, wSiatce);
          UnityEngine.GUI.DrawTexture(CheckRect, checkbox);
        }
        else {
          UnityEngine.GUI.DrawTexture(CheckRect, wSiatce);
          UnityEngine.GUI.DrawTexture(CheckRect, checkboxO);
        }
        StartCoroutine(CzekajSakwa());
      }
    }
    // Drawn regardless of flagaGUI, so the exit prompt still shows while the controls are off.
    if (wyjscie) {
      UnityEngine.GUI.skin = skin3;
      UnityEngine.GUI.Label(new UnityEngine.Rect(0, UnityEngine.Screen.height - UnityEngine.Screen.width / 5, UnityEngine.Screen.width, UnityEngine.Screen.width / 5), SurrenderPrompt);
      // A second press during the window saves through Sprzet on Main Camera, resets the shared
      // statics and loads Menu.
      if (esc) {
        ((Sprzet)UnityEngine.GameObject.Find("Main Camera").GetComponent(typeof(Sprzet))).Zapisz();
        TimeTime.czekajInfo = false;
        Menu.startTime = 0;
        bolen.scores = 0;
        bolen.zaliczone = false;
        UnityEngine.Application.LoadLevel("Menu");
      }
    }
  }
  
  public virtual System.Collections.IEnumerator CzekajSakwa() {
    if (!this.audio.isPlaying && jeden) {
      this.audio.clip = audiokasa;
      this.audio.Play();
    }
    yield return new UnityEngine.WaitForSeconds(this.audio.clip.length);
    jeden = false;
    yield return new UnityEngine.WaitForSeconds(2);
    czekajSakwa = false;
    jeden = true;
  }
  
  /// <summary>
  /// Clearing esc and then waiting 0.5 s keeps the press that opened the window from also
  /// confirming it; the window lasts 3 s.
  /// </summary>
  public virtual System.Collections.IEnumerator Czekaj() {
    esc = false;
    yield return new UnityEngine.WaitForSeconds(0.5f);
    wyjscie = true;
    yield return new UnityEngine.WaitForSeconds(3);
    wyjscie = false;
  }
}
