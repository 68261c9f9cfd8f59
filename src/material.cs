/*
 * Uses verificationZone.instMat, and each physics step sets the texture tiling to world x scale
 * over 51.2, kept centered: scale 25.6 gives tiling 0.5 and offset 0.25.
 */
using UnityEngine;

public class material : MonoBehaviour {
	float transScX;	
	public virtual void Start () {
		renderer.material = verificationZone.instMat;
	}

	public virtual void FixedUpdate () {
			transScX = transform.lossyScale.x;
		
			renderer.material.mainTextureScale = new Vector2 (transScX/51.2F,transScX/51.2F);
			renderer.material.mainTextureOffset = new Vector2 (0.5F-transScX/51.2F/2,0.5F-transScX/51.2F/2);
	}
}
