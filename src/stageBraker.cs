/*
 * Runs the end-of-stage screens. When winMenu or failedMenu becomes true, LateUpdate starts the
 * matching coroutine once, guarded by zapusk. That coroutine blocks play input through
 * bodyInstanser.input and shows a banner for its animation clip length. It then reveals the result
 * menu, the task panel and the sound button. On a win, saving records each goal that was met in
 * PlayerPrefs, and starsView then lights the stars. Button clicks are found by casting the mouse
 * ray against each button's collider while the flag stays set.
 */
using UnityEngine;
using System.Collections;

public class stageBraker : MonoBehaviour
{
	public GameObject 	winBackMenu,
						complete,
						nextStageButton,
						replayButton,
						wExitButton,
						failedBackMenu,
						falsemen,
						retryButton,
						fExitButton,
						pauseButton,
						soundButton;

	public RaycastHit 	hit;
	
	/// <summary>
	/// Static so other scripts can read them; timer counts frames where either is true as paused
	/// time, and Start resets both because statics keep their values across scene loads.
	/// </summary>
	public static bool	winMenu,
						failedMenu;
						
	/// <summary>
	/// Keeps the result coroutine from restarting on every frame while a menu flag stays true.
	/// </summary>
	private bool 		zapusk;
	
	private int			stage;
	
	private float 		velocity;
	
	public GameObject 	timerGO,
						percentGO,
						bodysGO;
	public GameObject[] stars;
	public GameObject 	zadanie;
	
	public Material		trueMat,
						falseMat;
	
	public IEnumerator Start()
	{
		winMenu		= false;
		failedMenu 	= false;
		
		zapusk		= false;
		// Waiting one frame lets the other components' Start methods run before the task values
		// are read from bodyInstanser.
		yield return null;
		percentGO.GetComponent<TextMesh>().text = "Fill more than\n"		+ bodyInstanser.zadanieP  + "% of area";
		// ToString("00") pads seconds, so 1 minute and 5 seconds reads 1:05.
		timerGO.GetComponent<TextMesh>().text   = "Complete \n before "+ bodyInstanser.zadanieTm + ":" 			+ bodyInstanser.zadanieTs.ToString("00");
		bodysGO.GetComponent<TextMesh>().text   = "Use no more\nthan "	+ bodyInstanser.zadanieB  + " items";
		
		// All three stars begin unlit, and saving or starsView switches them to trueMat later.
		stars[0].renderer.material = falseMat;
		stars[1].renderer.material = falseMat;
		stars[2].renderer.material = falseMat;
	}
	// Update is called once per frame
	public void LateUpdate ()
	{
		if(winMenu)
		{
			if(zapusk == false)
			{
				pauseButton.SetActive(false);
				StartCoroutine(win());
				zapusk = true;
			}
			if(Input.GetMouseButtonDown(0))
			{
				if(nextStageButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					if(PlayerPrefs.GetInt("progress") >= (pauseMenu.stage*2))
						nextStage();
					else
					locked();
				if(replayButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					restart();
				if(wExitButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					exit();
			}
		}
		if(failedMenu)
		{
			if(zapusk == false)
			{
				pauseButton.SetActive(false);
				StartCoroutine(failed());
				zapusk = true;
			}
			if(Input.GetMouseButtonDown(0))
			{
				if(retryButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					restart();
				if(fExitButton.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
					exit();
			}
		}
	}
	
	public IEnumerator win()
	{
		bodyInstanser.input = false;
		complete.SetActive(true);
		// Waits exactly as long as the banner clip before swapping it for the menu.
		yield return new WaitForSeconds(complete.animation.clip.length);
		complete.SetActive(false);
		winBackMenu.SetActive(true);
		foreach(Transform child in winBackMenu.transform)
			child.gameObject.SetActive(true);
		zadanie.SetActive(true);
		foreach(Transform child in zadanie.transform)
			{
				child.gameObject.SetActive(true);
			}
		
		soundButton.SetActive(true);
		foreach(Transform child in soundButton.transform)
			child.gameObject.SetActive(true);
		
		
		
		showAdMobAd();
		StartCoroutine(starsView());
		
	}
	
	public void showAdMobAd()
	{
 		// Ads are skipped in scenes C1_Stage_1 and C1_Stage_2 and shown only on even build
 		// indexes, so index 4 shows one and index 5 does not; the plugin object is found by tag.
 		if((Application.loadedLevelName != ("C1_Stage_1")) && (Application.loadedLevelName != ("C1_Stage_2")) && ((Application.loadedLevel % 2) == 0))
			GameObject.FindGameObjectWithTag("AdMobPlugin").SendMessage("showAdMobAd");
 	}
	
	
	public IEnumerator failed()
	{
		falsemen.SetActive(true);
		bodyInstanser.input = false;
		yield return new WaitForSeconds(falsemen.animation.clip.length);
		falsemen.SetActive(false);
		pauseButton.SetActive(false);
		failedBackMenu.SetActive(true);
		foreach(Transform child in failedBackMenu.transform)
			child.gameObject.SetActive(true);
		zadanie.SetActive(true);
		foreach(Transform child in zadanie.transform)
			child.gameObject.SetActive(true);
		soundButton.SetActive(true);
		foreach(Transform child in soundButton.transform)
			child.gameObject.SetActive(true);
		showAdMobAd();
	}
	
	public void locked()
	{
		nextStageButton.GetComponent<TextMesh>().text = "locked";
	}
	
	public void nextStage()
	{
		// Stage numbers are used directly as build indexes, so the next stage is simply index plus
		// one.
		Application.LoadLevel(pauseMenu.stage+1);
	}

	public void restart()
	{
		Application.LoadLevel(pauseMenu.stage);
	}
	
	public void exit()
	{
		showAdMobAd();
		Application.LoadLevel("menu");
	}
	
	public IEnumerator starsView()
	{
		// saving runs first, so goals already met in an earlier run get their star material at
		// once, before the delayed animations.
		saving();
		// Rounds completion to one decimal percent: 0.6234 becomes 623, then 62.3, which is
		// compared against zadanieP.
		if((Mathf.Round(bodyInstanser.GPcomplite*1000)/10) >= (bodyInstanser.zadanieP) )
		{
			yield return new WaitForSeconds(0.3f);
			stars[0].renderer.material = trueMat;
			stars[0].animation.Play();
		}
		// Both sides are total seconds, so 1:05 counts as 65.
		if( (timer.sec + timer.min*60) <= (bodyInstanser.zadanieTs + bodyInstanser.zadanieTm*60) )
		{
			yield return new WaitForSeconds(0.3f);
			stars[1].renderer.material = trueMat;
			stars[1].animation.Play();
		}
		if(bodyInstanser.count <= bodyInstanser.zadanieB)
		{
			yield return new WaitForSeconds(0.3f);
			stars[2].renderer.material = trueMat;
			stars[2].animation.Play();
		}
	}
	
	public void saving()
	{
		stage = pauseMenu.stage;
		// save stage Percent
		if((Mathf.Round(bodyInstanser.GPcomplite*1000)/10) >= (bodyInstanser.zadanieP) )
		{
			// progress grows only the first time a goal flag is 0, so winning the same stage again
			// adds nothing.
			if(PlayerPrefs.GetInt("stage" + stage + "Per") == 0)
				PlayerPrefs.SetInt("progress", PlayerPrefs.GetInt("progress")+1);
				else
				stars[0].renderer.material = trueMat;
			PlayerPrefs.SetInt("stage" + stage +"Per", 1);
		}
		
		
		// save stage Time
		if( (timer.sec + timer.min*60) <= (bodyInstanser.zadanieTs + bodyInstanser.zadanieTm*60) )
		{
			if(PlayerPrefs.GetInt("stage" + stage +"Time") == 0)
				PlayerPrefs.SetInt("progress", PlayerPrefs.GetInt("progress")+1);
				else
				stars[1].renderer.material = trueMat;
			PlayerPrefs.SetInt("stage" + stage +"Time", 1);
		}
		
		// save stage Count
		if(bodyInstanser.count <= bodyInstanser.zadanieB)
		{
			if(PlayerPrefs.GetInt("stage" + stage +"Count") == 0)
				PlayerPrefs.SetInt("progress", PlayerPrefs.GetInt("progress")+1);
				else
				stars[2].renderer.material = trueMat;
			PlayerPrefs.SetInt("stage" + stage +"Count", 1);
		}
	}
	

}
