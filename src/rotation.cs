/*
 * Spins the object each frame at per-axis speeds and saves its z angle in PlayerPrefs, so Start
 * restores that angle after a reload.
 */
using UnityEngine;

[System.Serializable]
public class rotation : MonoBehaviour
{
	public int x_speed;
	public int y_speed;
	public int z_speed;

	void  Start ()
	{
		var  savedRotation = PlayerPrefs.GetFloat ("rotate");
		var  angles = transform.eulerAngles;
		angles.z = savedRotation;
		transform.eulerAngles = angles;
	}

	void  Update ()
	{
		transform.Rotate (Time.deltaTime * x_speed, Time.deltaTime * z_speed, Time.deltaTime * y_speed);
		PlayerPrefs.SetFloat ("rotate", transform.eulerAngles.z);
	}

	void  Main ()
	{
	}
}
