using UnityEngine;

[System.Serializable]
public class pauseBoolean : MonoBehaviour
{
	Vector3 rbVelocity;
	Vector3 rbAngVelocity;
	bool pause;

	void  Update ()
	{
		// The missing-rigidbody case is logged every frame with the object's name.
		if (!rigidbody) {
			Debug.Log ("rigidbody?" + gameObject.name);
		} else {
			if (rigidbody.IsSleeping ()) {
				rigidbody.WakeUp ();
			}
			// The velocities are saved on the first paused frame only: after it the body is
			// kinematic and has none of its own.
			if (pauseMenu.pause && !pause) {
				rbVelocity = rigidbody.velocity;
				rbAngVelocity = rigidbody.angularVelocity;
				rigidbody.isKinematic = true;
				pause = true;
			}
			// On resume, the motion saved before the freeze is restored.
			if (!pauseMenu.pause && pause) {
				rigidbody.isKinematic = false;
				rigidbody.velocity = rbVelocity;
				rigidbody.angularVelocity = rbAngVelocity;
				rbVelocity = Vector3.zero;
				rbAngVelocity = Vector3.zero;
				pause = false;
			}
		}
	}

	void  Main ()
	{
	}
}
