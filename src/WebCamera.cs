using UnityEngine;
using System.Collections;

[System.Serializable]
public class WebCamera : MonoBehaviour {
	
	private WebCamDevice[] devices;
	private WebCamTexture webCam;//kamera 
	private int screenshotCount = 0;
	private bool flagaZrzut=false;
	public static string screenshotname="screenshot";
	public static AndroidJavaObject gh=null;
	public static bool fotaw=false;//true jeśli zdjęcie zostało wykonane
	public static string nazwapliku;
	public static bool fota=false;
	public static bool esc=false;
	
	
	public virtual void Start() {
		fotaw=false;
		esc=false;
		devices = WebCamTexture.devices; // device 0 - przedni device 1 - tylni 
		bool front=false;
		// The increment reads isFrontFacing before advancing, so the loop stops right after the
		// first front-facing camera's texture is made. With no front camera, the last device is
		// used. The -1 X scale mirrors the image.
		for (int ij=0; !front && ij < devices.Length; front=devices[ij].isFrontFacing, ij++) {
			this.transform.localScale=new Vector3(-1f,1f,0.7f);
        	webCam = new WebCamTexture(WebCamTexture.devices[ij].name);
    	}
		// With no camera at all, the default one is asked for.
		if (webCam == null) webCam = new WebCamTexture();
    	webCam.Play();
		this.transform.renderer.material.mainTexture = webCam;//kamera to tekstura materiaBloku
	}
	
	public virtual void Update() {
		if (fota) StartCoroutine(Zdjecie());
		if (esc) {
			// flagaZrzut is set by Zdjecie and cleared once the screenshot is saved, so Escape
			// saves one screenshot after a photo and otherwise returns to the menu.
			if (flagaZrzut) {
				string filename=null;
				// Adds to the counter until the name is free. Name is date and time to the second
				// plus count, e.g. 2026-12-14 10:05:07 with count 3 gives "202612141005073.png".
				for (;;) {
        			screenshotCount ++;
        			screenshotname=System.DateTime.Now.ToString("yyyyMMddHHmmss");
        			filename=screenshotname+screenshotCount+".png";
        			if (!System.IO.File.Exists(filename))
        			{break;}
					}
				audio.Play();
				flagaZrzut=false;
				Application.CaptureScreenshot(filename);
				esc=false;
				nazwapliku=filename;
				StartCoroutine(Info());
				
			} else Application.LoadLevel("Menu");
			webCam.Stop();
			
		if (Foo.Full==0) {
			if (Localization.waluta>0){
				Handheld.StartActivityIndicator();
			
				Handheld.StopActivityIndicator();
		}
		}
		}
		
	}
	public virtual IEnumerator Zdjecie() {
		webCam.Play();
		audio.Play();
		// Pausing after the frame ends keeps the captured frame shown as the still photo.
		yield return new WaitForEndOfFrame();
		webCam.Pause();
		fota=false;
		flagaZrzut=true;
	} 
	 	public virtual IEnumerator Info(){
	 	// fotaw turns true one second after the capture request.
	 	yield return new WaitForSeconds (1);
		fotaw=true;
	}
}
