using UnityEngine;

[System.Serializable]
public class ZrzutEkranu : MonoBehaviour {
	
	private WebCamDevice[] devices;
	private WebCamTexture webCam;//kamera 
	private int screenshotCount = 0;
	private bool flagaZrzut=false;
	public static string screenshotname="screenshot";
	private AudioClip kasa;
	public static bool fota=false;
	public static AndroidJavaObject WebCamera;
	
	
	public virtual void Start() {
		devices = WebCamTexture.devices; // device 0 - przedni device 1 - tylni 
    	// Takes device 0, with no front-camera search; with no camera, the default one is asked for.
    	webCam = devices.Length > 0 ? new WebCamTexture(devices[0].name) : new WebCamTexture();
		this.transform.renderer.material.mainTexture = webCam;//kamera to tekstura materiaBloku
	}
	
	public virtual void Update() {
		if (Input.GetKeyDown("escape")) {
			// The camera runs only for the capture, which happens at the end of this frame, and is
			// stopped on the next one.
			webCam.Play();
			string filename=null;
       		screenshotCount ++;
       		// The name is date and time to the second plus count.
       		screenshotname=System.DateTime.Now.ToString("yyyyMMddHHmmss");
        	filename=screenshotname+screenshotCount+".png";
			flagaZrzut=true;
			Application.CaptureScreenshot(filename);
       		}
		else if (flagaZrzut) {
			flagaZrzut=false;
			webCam.Stop();
		}

       		}
}
