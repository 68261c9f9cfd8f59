/*
 * Every 3 seconds, randomiser picks new target offsets between -1 and 1, and LateUpdate
 * smooth-damps the first material's texture offset toward them with a 3 second smoothing time.
 */
using UnityEngine;

public class textureAnim : MonoBehaviour
{
	
	/// <summary>
	/// velocity and velocityY hold SmoothDamp state between frames.
	/// </summary>
	private float 	randx,
					randy,
					velocity,
					velocityY;
	
	public void randomiser()
    {
        randx = Random.Range(-1.0f,1.0f);
		randy = Random.Range(-1.0f,1.0f);
    }
	
	public void LateUpdate()
    {
        renderer.materials[0].mainTextureOffset = new Vector2(Mathf.SmoothDamp(renderer.materials[0].mainTextureOffset.x, randx, ref velocity, 3), Mathf.SmoothDamp(renderer.materials[0].mainTextureOffset.y, randy, ref velocityY, 3));
    }
	
	public void Start()
    {
        InvokeRepeating("randomiser",0,3);
    }
}
