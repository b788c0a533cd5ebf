using UnityEngine;
[System.Serializable]
public class Woda : MonoBehaviour {
	public int uvAnimationTileX=10;
	public int uvAnimationTileY=10;
	public float framesPerSecond=10;
	
	
	public virtual void Update() {
		// Calculate index
		int index = (int)(Time.time * framesPerSecond);
		// Repeat when exhausting all frames
		index = index % (uvAnimationTileX * uvAnimationTileY);
		// Size of every tile
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		// split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		this.renderer.material.SetTextureOffset ("_BumpMap", offset);
        this.renderer.material.SetTextureScale ("_BumpMap", size);
	}

	
}
