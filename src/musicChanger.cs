/*
 * Cross-fades the persistent music object's clip to match the current stage, two seconds after
 * start. The coroutine picks a clip by ten-stage bands of pauseMenu.stage (1–10 audio2, then
 * alternating audio1 and audio3 up to 60). It returns early if that clip is already set. Otherwise
 * it damps the volume toward 0, swaps and restarts the clip, then damps the volume back to full.
 * velocity is shared by every fade, so each SmoothDamp call continues from the speed the previous
 * one left. Stages outside 1–60 leave the music unchanged.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class musicChanger : MonoBehaviour
{
       /// <summary>
       /// Set by name lookup after the delay; if no clone exists, the coroutine stops before
       /// touching it.
       /// </summary>
       GameObject source;
	float velocity;

	IEnumerator musicChangerFunc ()
	{
		// A stored sound setting of 0 skips every change, and so does a missing key, which GetInt
		// returns as 0.
		if (PlayerPrefs.GetInt ("sound") == 0) {
			yield break;
		}
		yield return new WaitForSeconds (2);
		if (GameObject.Find ("musicBox(Clone)")) {
			source = GameObject.Find ("musicBox(Clone)");
		} else {
			yield break;
		}
		// The ranges don't overlap, so at most one band runs; for example, stage 15 falls in 11–20
		// and picks audio1.
		if (pauseMenu.stage > 0 && pauseMenu.stage <= 10) {
			if ((source.audio.clip == dontDestroy.audio2)) {
				yield break;
			}
			// The fade-out stops at 0.01 rather than 0 because SmoothDamp approaches its target
			// more and more slowly.
			while ((source.audio.volume > 0.01f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio2;
			source.audio.Play ();
			// 0.95 is the cut-off for the same reason, and the volume is snapped to exactly 1
			// after the loop.
			while ((source.audio.volume < 0.95f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 10 && pauseMenu.stage <= 20) {
			if ((source.audio.clip == dontDestroy.audio1)) {
				yield break;
			}
			while ((source.audio.volume > 0.01f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio1;
			source.audio.Play ();
			while ((source.audio.volume < 0.95f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 20 && pauseMenu.stage <= 30) {
			if ((source.audio.clip == dontDestroy.audio3)) {
				yield break;
			}
			while ((source.audio.volume > 0.01f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio3;
			source.audio.Play ();
			while ((source.audio.volume < 0.95f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 30 && pauseMenu.stage <= 40) {
			if ((source.audio.clip == dontDestroy.audio1)) {
				yield break;
			}
			while ((source.audio.volume > 0.01f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio1;
			source.audio.Play ();
			while ((source.audio.volume < 0.95f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 40 && pauseMenu.stage <= 50) {
			if ((source.audio.clip == dontDestroy.audio3)) {
				yield break;
			}
			while ((source.audio.volume > 0.01f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio3;
			source.audio.Play ();
			while ((source.audio.volume < 0.95f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
		if (pauseMenu.stage > 50 && pauseMenu.stage <= 60) {
			if ((source.audio.clip == dontDestroy.audio1)) {
				yield break;
			}
			while ((source.audio.volume > 0.01f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 0, ref velocity, 1);
				yield return null;
			}
			source.audio.clip = dontDestroy.audio1;
			source.audio.Play ();
			while ((source.audio.volume < 0.95f)) {
				source.audio.volume = Mathf.SmoothDamp (source.audio.volume, 1, ref velocity, 1);
				yield return null;
			}
			source.audio.volume = 1;
		}
	}

	/// <summary>
	/// The engine calls Main with Start, once the object is active, and this starts the coroutine.
	/// </summary>
	void  Main ()
	{
		StartCoroutine (musicChangerFunc ());
	}
}
