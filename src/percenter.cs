/*
 * Animates the object's x and y scale in up to three phases, then destroys it. In each enabled
 * phase, every frame damps x toward a target beyond the phase's cut-off and copies x into y. The
 * phases grow past 2, shrink below 1.5, then grow past 5.5. Destruction comes lifeTime seconds
 * later, plus one more second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class percenter : MonoBehaviour
{
	public float lifeTime;
	public float delay;
	public bool step1;
	public bool step2;
	public bool step3;
	float velocity;

	/// <summary>
	/// All three phases are enabled by default.
	/// </summary>
	public percenter ()
	{
		step1 = true;
		step2 = true;
		step3 = true;
	}

	IEnumerator Start ()
	{
		gameObject.SetActive (true);
		if (step1) {
			while ((transform.localScale.x < 2)) {
				// The target of 2.5 lies beyond the cut-off of 2, so the loop ends; velocity
				// carries over into the next phase.
				float scaleX = Mathf.SmoothDamp (transform.localScale.x, 2.5f, ref velocity, 0.1f);
				Vector3 scale = transform.localScale;
				scale.x = scaleX;
				transform.localScale = scale;
				scale = transform.localScale;
				scale.y = scale.x;
				transform.localScale = scale;
				yield return null;
			}
		}
		if (step2) {
			while ((transform.localScale.x > 1.5f)) {
				float scaleX = Mathf.SmoothDamp (transform.localScale.x, 0.5f, ref velocity, 0.4f);
				Vector3 scale = transform.localScale;
				scale.x = scaleX;
				transform.localScale = scale;
				scale = transform.localScale;
				scale.y = scale.x;
				transform.localScale = scale;
				yield return null;
			}
		}
		if (step3) {
			while ((transform.localScale.x < 5.5f)) {
				float scaleX = Mathf.SmoothDamp (transform.localScale.x, 6, ref velocity, 0.1f);
				Vector3 scale = transform.localScale;
				scale.x = scaleX;
				transform.localScale = scale;
				scale = transform.localScale;
				scale.y = scale.x;
				transform.localScale = scale;
				yield return null;
			}
		}
		yield return new WaitForSeconds (lifeTime);
		Destroy (gameObject, 1);
	}

	void  Main ()
	{
	}
}
