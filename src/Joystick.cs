using UnityEngine;
using System.Collections;

/// <summary>
/// On-screen touch pad. It covers the screen rectangle obszar (touch coordinates, origin at the
/// bottom left), latches the first touch that begins inside it and follows that finger until it
/// lifts. position runs from -1 to 1 from the pad's centre; position and tapCount go back to 0
/// when the finger lifts.
/// </summary>
[System.Serializable]
public class Joystick : MonoBehaviour {
	public Rect obszar;
	[System.NonSerialized]
	public Vector2 position;
	[System.NonSerialized]
	public int tapCount;
	private int palec = -1;

	public void Update() {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch dotyk = Input.GetTouch(i);
			if (palec < 0 && dotyk.phase == TouchPhase.Began && obszar.Contains(dotyk.position)) palec = dotyk.fingerId;
			if (dotyk.fingerId != palec) continue;
			if (dotyk.phase == TouchPhase.Ended || dotyk.phase == TouchPhase.Canceled) Pusc();
			else {
				position.x = Mathf.Clamp((dotyk.position.x - obszar.center.x) / (obszar.width / 2), -1, 1);
				position.y = Mathf.Clamp((dotyk.position.y - obszar.center.y) / (obszar.height / 2), -1, 1);
				tapCount = dotyk.tapCount;
			}
		}
	}

	private void Pusc() {
		palec = -1;
		position = Vector2.zero;
		tapCount = 0;
	}

	public bool IsFingerDown() {
		return palec >= 0;
	}

	public void Disable() {
		Pusc();
		enabled = false;
	}

	/// <summary>Plays the pad's animation once, unless it is already playing.</summary>
	public IEnumerator PlayAnim() {
		if (animation && !animation.isPlaying) animation.Play();
		yield break;
	}
}
