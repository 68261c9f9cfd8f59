/*
 * Turns the object upside down when gravity points up past 30, and back when it points down past
 * 30; rev makes each flip happen once.
 */
using UnityEngine;

[System.Serializable]
public class reverser : MonoBehaviour
{
	bool rev;

	public reverser ()
	{
		rev = true;
	}

	void  LateUpdate ()
	{
		if ((Physics.gravity.y < -30 && !rev)) {
			var  angles = transform.eulerAngles;
			angles.z = 0;
			transform.eulerAngles = angles;
			rev = true;
		}
		if ((Physics.gravity.y > 30 && rev)) {
			var  angles = transform.eulerAngles;
			angles.z = 180;
			transform.eulerAngles = angles;
			rev = false;
		}
	}

	void  Main ()
	{
	}
}
