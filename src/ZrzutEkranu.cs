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
    	// Always takes device 0, with no front-camera search.
    	webCam = new WebCamTexture(WebCamTexture.devices[0].name);
		this.transform.renderer.material.mainTexture = webCam;//kamera to tekstura materiaBloku
	}
	
	public virtual void Update() {
		if (Input.GetKeyDown("escape")) {
			// The camera runs only for the capture and is stopped right after.
			webCam.Play();
			string filename=null;
       		screenshotCount ++;
       		// The name is hour and second plus count, with no existence check, so a matching file
       		// is overwritten.
       		screenshotname=System.DateTime.Now.ToString("hhss");
        	filename=screenshotname+screenshotCount+".png";
			flagaZrzut=true;
			Application.CaptureScreenshot(filename);
			webCam.Stop();
       		}

       		}
}
