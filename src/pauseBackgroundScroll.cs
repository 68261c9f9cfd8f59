/*
 * Scrolls the first three materials' textures sideways, each at its own speed.
 */
using UnityEngine;

[System.Serializable]
public class pauseBackgroundScroll : MonoBehaviour
{
	public float speed1;
	public float speed2;
	public float speed3;

	void  Update ()
	{
		// The step is scaled by frame time, so a speed1 of 0.5 shifts the offset by 0.5 each
		// second at any frame rate.
		renderer.materials [0].mainTextureOffset = renderer.materials [0].mainTextureOffset + new Vector2 (speed1 * Time.deltaTime, 0);
		renderer.materials [1].mainTextureOffset = renderer.materials [1].mainTextureOffset + new Vector2 (speed2 * Time.deltaTime, 0);
		renderer.materials [2].mainTextureOffset = renderer.materials [2].mainTextureOffset + new Vector2 (speed3 * Time.deltaTime, 0);
	}

	void  Main ()
	{
	}
}
