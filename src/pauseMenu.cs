/*
 * Runs the in-level pause menu and publishes the static pause flag and stage number that other
 * scripts read. Escape, or a click on the pause or play button, toggles pause through
 * pauseChanger. Restart and exit need a press on a button and then a release over it while paused.
 * Each level starts paused, with stage taken from the inspector value LEVEL.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pauseMenu : MonoBehaviour
{
	public int LEVEL;
	[System.NonSerialized]
	public static bool pause = true;
	[System.NonSerialized]
	public static int stage;
	public GameObject pauseButton;
	public GameObject restartButton;
	public GameObject playButton;
	public GameObject exitButton;
	public bool exit;
	public GameObject soundButton;
	public GameObject gravityCountText;
	public bool restart;
	public GameObject pauseMenuPrefab;
	public RaycastHit hit;

	void  Start ()
	{
		pause = true;
		stage = LEVEL;
	}

	void  Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			StartCoroutine (pauseChanger ());
		}
		// A press only arms restart or exit; the matching action fires on a release over the same
		// button while paused.
		if (Input.GetMouseButtonDown (0)) {
			if (pauseButton.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity) || playButton.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity)) {
				StartCoroutine (pauseChanger ());
			}
			if (restartButton.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity)) {
				restart = true;
			}
			if (exitButton.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity) || playButton.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity)) {
				exit = true;
			}
		}
		if (Input.GetMouseButtonUp (0) && pause) {
			if (restart && restartButton.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity)) {
				// pause is true here, so this clears it before the reload.
				pause = !pause;
				StartCoroutine (reloadLevel ());
			}
			if (exit && (exitButton.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity) || playButton.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity))) {
				Application.LoadLevel ("menu");
			}
			restart = false;
			exit = false;
		}
	}

	IEnumerator reloadLevel ()
	{
		// Loads one frame later, after this frame's scripts have run.
		yield return null;
		Application.LoadLevel (LEVEL);
	}

	IEnumerator pauseChanger ()
	{
		if (!pause) {
			GameObject.Find ("AdMobPlugin").SendMessage ("showAdMobAd");
			pauseMenuPrefab.SetActive (true);
			soundButton.SetActive (true);
			pause = true;
			bodyInstanser.input = false;
			yield break;
		}
		if (pause) {
			pause = false;
			pauseMenuPrefab.SetActive (false);
			soundButton.SetActive (false);
			// Input is re-enabled one frame after unpausing rather than in the same frame.
			yield return null;
			bodyInstanser.input = true;
			yield break;
		}
	}

	void  Main ()
	{
	}
}
