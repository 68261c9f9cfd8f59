/*
 * Drives world gravity from device tilt and shows it with an arrow. Each physics step sets
 * Physics.gravity x and y to the accelerometer x and y times 65. In pseudoGrav mode it instead
 * changes them by 50 per arrow-key press. It then puts massCenter at ten times that gravity and
 * turns the arrow to face it.
 */
using UnityEngine;

public class gyro : MonoBehaviour {
	public Transform massCenter;
	public Transform arrow;
	public bool pseudoGrav = false;	
	private int pX;
	private int pY;
	private float gravityG = 65;
	
	public virtual void FixedUpdate () {
		if (!massCenter) {
			print("prefab -gyro- is broken!");
			return;
		}
		if (!pseudoGrav) {
			Physics.gravity = new Vector3 (Input.acceleration.x	* gravityG, Physics.gravity.y, Physics.gravity.z);	
			Physics.gravity = new Vector3 (Physics.gravity.x, Input.acceleration.y	* gravityG, Physics.gravity.z);	
		}else {
			if (Input.GetKeyDown("up") && pY <  100) Physics.gravity = new Vector3 (Physics.gravity.x, Physics.gravity.y + 50, Physics.gravity.z);
			if (Input.GetKeyDown("down") && pY >  -100) Physics.gravity = new Vector3 (Physics.gravity.x, Physics.gravity.y - 50, Physics.gravity.z);
			if (Input.GetKeyDown("left") && pX <  100) Physics.gravity = new Vector3 (Physics.gravity.x - 50, Physics.gravity.y, Physics.gravity.z);
			if (Input.GetKeyDown("right") && pX > -100) Physics.gravity = new Vector3 (Physics.gravity.x + 50, Physics.gravity.y, Physics.gravity.z);			
		}
		
		// An accelerometer x of 0.5 gives gravity x 32.5 and a massCenter x of 325.
		massCenter.localPosition = new Vector3 (Physics.gravity.x * 10,
			massCenter.localPosition.y, massCenter.localPosition.z);		
		massCenter.localPosition = new Vector3(massCenter.localPosition.x,
			Physics.gravity.y * 10, massCenter.localPosition.z);
		
        Vector3 dir = massCenter.TransformDirection(Vector3.forward);
        Vector3 dir2 = massCenter.position - arrow.position;
        // LookRotation needs nonzero vectors, so the arrow keeps its rotation when either one is
        // zero.
        if(dir2 != Vector3.zero && dir != Vector3.zero) {
        	arrow.rotation = Quaternion.LookRotation(dir2, dir); 
        }		
	}

}
