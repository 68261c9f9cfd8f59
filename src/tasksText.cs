/*
 * Shows Level plus pauseMenu.stage after waiting one frame.
 */
using UnityEngine;
using System.Collections;

public class tasksText : MonoBehaviour
{
	// Use this for initialization
	public IEnumerator Start ()
	{
		yield return null;
		gameObject.GetComponent<TextMesh>().text = "Level "+ pauseMenu.stage;
	}
}
