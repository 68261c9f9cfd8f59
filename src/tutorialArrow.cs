/*
 * Shows the arrow only while tutorialComplite is 0 and fewer than 3 goals are saved in progress.
 */
using UnityEngine;

public class tutorialArrow : MonoBehaviour
{

	public GameObject arrow;
	// Use this for initialization
	public void Start ()
	{
		if(PlayerPrefs.GetInt("tutorialComplite") == 0 && PlayerPrefs.GetInt("progress") < 3)
			arrow.SetActive(true);
	}
}
