using UnityEngine;
using System.Collections;

public class Linia : MonoBehaviour {
	public  Transform[] transforms;//tablica punktów kontrolnych, linia połączona z zanętą
	LineRenderer lineRenderer;
	bool slad = false;
	Vector3[] points;
	Vector3[] points1;//punkty liczone na tasmie
	Vector3[] points2;//puunkty liczone na spławiku
	Vector3 a;
	Vector3 b;
	Vector3 c;
	float d = 0;
	float min = -1;//wartości minimalne początkowe ruchu liczonego w Czekaj(
	float max = 1;//wartości max
	float t = 0;//czas t dla funkcji lerp
	public RaycastHit hit;//każdy raycast
	public GameObject waterS;//obiekty sceny
	public LayerMask maskaL;//maska raycasta

	void Awake () {
	  lineRenderer = GetComponent<LineRenderer>();					//old technology
	  // One vertex more than transforms: with 8 of them, 0..6 are the transforms, 7 the sway point
	  // and 8 the float.
	  if (transforms.Length >0) 
	    lineRenderer.SetVertexCount(transforms.Length+1);			//ile musi być punktów w linii renderer
	}

	// a runs from transforms[6] to the last control transform; the line goes through
	// transforms[0..6], then the sway point b and the float c.
	void Update () {
	  a = transforms[transforms.Length-1].position - transforms[6].position;
	  d = a.magnitude;
	  // A new coroutine starts every frame.
	  StartCoroutine(Czekaj());
	  for (int i = 0; i < transforms.Length-1; i++) lineRenderer.SetPosition(i, transforms[i].position);
	  lineRenderer.SetPosition(transforms.Length-1, b);
	  lineRenderer.SetPosition(transforms.Length, c);
	}

	//2 coroutine
	public IEnumerator Czekaj() {
	  yield return new WaitForSeconds(0);//robi ruch liny
	  float k=0;
	
	  float dl = d;
		 // At least 1, so a short line is not divided by a tiny length.
		 if(dl < 1) dl = 1;

	  if(Localization.naprezenie == 0) {
		// k swings between ±d/(2·dl): for d 0.5 that is ±0.25; ends swap every second, so a full
		// swing takes two.
		k = Mathf.Lerp(max*d/(dl*2), min*d/(dl*2), t);
		t += 1f*Time.deltaTime;
		if (t >1) { float temp = min; min = max; max = temp; t =0;}
	  }

	  // For d of at least 1, b lies 1/3 unit from transforms[6] and c 2/3 unit; shorter lines are
	  // split in thirds.
	  b = transforms[6].position+a/(3*dl) - new Vector3(k,k,k);
	  yield return new WaitForSeconds(0);//przemieszczenie spławika
	  c = transforms[6].position+(2*a)/(3*dl)+new Vector3(0, k/2, 0);
	}


}
