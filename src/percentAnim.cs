/*
 * Plays the percentReverse animation on bodyInstanser's shared PText object 0.7 seconds after
 * start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class percentAnim : MonoBehaviour
{
	IEnumerator Start ()
	{
		yield return new WaitForSeconds (0.7f);
		bodyInstanser.PText.animation.Play ("percentReverse");
	}

	void  Main ()
	{
	}
}
