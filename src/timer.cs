/*
 * Shows elapsed play time as m:ss and publishes minutes and seconds for stageBraker's time goal.
 * Every frame adds to inGame, and frames spent paused or in a result menu also add to inPause,
 * which is subtracted.
 */
using UnityEngine;

public class timer : MonoBehaviour
{
	private float   inPause = 0,
					inGame  = 0,
					time    = 0;
	
	public static int min;
	public static int sec;
	// Use this for initialization
	public void Start ()
	{
		inPause = 0;
		inGame  = 0;
		time    = 0;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(pauseMenu.pause || stageBraker.winMenu || stageBraker.failedMenu)
			inPause += Time.deltaTime;
		
		inGame += Time.deltaTime;

		time = inGame - inPause;

		min = (Mathf.FloorToInt(time/60));
		// For example, time 125.7 gives min 2 and sec 5, shown as 2:05.
		sec = (Mathf.FloorToInt(time) - min * 60);
		
		if(sec > 9)
			gameObject.GetComponent<TextMesh>().text = ""+min+":"+sec;
			else
			gameObject.GetComponent<TextMesh>().text = ""+min+":0"+sec;
		
	}
}
