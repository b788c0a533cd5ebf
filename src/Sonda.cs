/// <summary>
/// Shows both wykres and obudowa and spins wykres while the shared static speed is nonzero. When
/// speed is zero, it hides both and turns off their colliders.
/// </summary>
[System.Serializable]
public class Sonda : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject wykres;
	public UnityEngine.GameObject obudowa;
	[System.NonSerialized]
	public static int speed = 1;

	public virtual void  Start (){
		Sonda.speed = 1;
	}

	public virtual void  Update (){
		if (Sonda.speed != 0) {
			// At speed 1 this turns wykres by -2 degrees per second about Z, scaled by frame time.
			wykres.transform.Rotate(0, 0, -Sonda.speed * 2 * UnityEngine.Time.deltaTime);
			wykres.renderer.enabled = true;
			wykres.collider.enabled = true;
			obudowa.renderer.enabled = true;
			obudowa.collider.enabled = true;
		} else {
			wykres.renderer.enabled = false;
			wykres.collider.enabled = false;
			obudowa.renderer.enabled = false;
			obudowa.collider.enabled = false;
		}
	}

	public virtual void  Main (){}
}
