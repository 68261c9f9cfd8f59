/*
 * Turns this object about z in 15-degree steps from the arrow's x angle, mirrored by which side
 * massCenter is on; at x exactly 0 it stays put.
 */
using UnityEngine;

public class gyroRound : MonoBehaviour {
	Transform gyroArrow;
	Transform massCenter;
	public virtual void Start () {
			gyroArrow = GameObject.Find("arrow").transform;
			massCenter = GameObject.Find("massCenter").transform;
	}
	
	public virtual void LateUpdate(){
		if (massCenter.localPosition.x > 0) transform.eulerAngles = new Vector3(0, 0, Mathf.Round((gyroArrow.eulerAngles.x + 270) / 15) * -15);
		else if (massCenter.localPosition.x < 0) transform.eulerAngles = new Vector3(0, 0, -Mathf.Round((gyroArrow.eulerAngles.x + 270) / 15) * -15);
	}
}
