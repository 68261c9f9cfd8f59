/*
 * Runs a timed tutorial as a one-way chain of five steps checked every frame in Update. The tip1
 * to tip5 flags let each step run only once. Each step stores the time in savedtime to start the
 * countdown for the next one. Step one blocks input, step four restores it and records completion
 * in PlayerPrefs, and step five loads the chapter1 scene.
 */
using UnityEngine;
using System.Collections;

public class tutorialScript : MonoBehaviour {
    public GameObject tutorialTip1;
    public GameObject tutorialTip2;
    public GameObject tutorialTip3;
    public GameObject tutorialText;
    public GameObject pauseButton;

    /// <summary>
    /// Seconds between steps. savedtime holds whole seconds, so a step at Time.time 12.7 saves 12,
    /// and the next step fires once Time.time passes 20, a little under 8 seconds later.
    /// </summary>
    public int timedelay = 8;
    public int savedtime;
    public bool tip1;
    public bool tip2;
    public bool tip3;
    public bool tip4;
    public bool tip5;
    public GameObject tutorialBackgroung;
	// Use this for initialization
	IEnumerator Start() {
        yield return null;
        bodyInstanser.input = true;
        pauseMenu.pause = false;
        pauseButton.SetActive(true);
        
	}
	
	// Update is called once per frame
	void Update () {
        if (!tip1) tutorialText.GetComponent<TextMesh>().text = "Hold your finger on the screen until\n the shape will not get the right size";
        // Step one waits for bodyInstanser to count at least one shape while the first tip is
        // still showing. Later steps also need that tip hidden.
        if (bodyInstanser.count > 0 && tutorialTip1.activeInHierarchy&&!tip1)
        {
            tip1 = true; tutorialTip1.SetActive(false); 
            tutorialText.GetComponent<TextMesh>().text = "Hold your finger on the screen until\n the shape will not get the right size";
            savedtime = (int)Time.time; bodyInstanser.input = false;
        }

        if (!tutorialTip1.activeInHierarchy && !tutorialTip2.activeInHierarchy && Time.time>(savedtime+timedelay)&&!tip2)
        {
            tip2 = true;
            tutorialText.GetComponent<TextMesh>().text = "Use gyro to change\n gravity";
            tutorialTip2.SetActive(true);
            savedtime = (int)Time.time;
        }
        if (!tutorialTip1.activeInHierarchy && !tutorialTip3.activeInHierarchy && Time.time > (savedtime + timedelay)&&!tip3)
        {
            tip3 = true;
            // Step three hides the gyro tip that step two showed and replaces it with the third
            // tip.
            tutorialTip2.SetActive(false);
            tutorialText.GetComponent<TextMesh>().text = "Your aim fill a certain percent\n of the area by shapes";
            tutorialTip3.SetActive(true);
            // The scene object found by the name zadaniePercent is turned yellow and enlarged to
            // draw attention to the target percentage.
            GameObject.Find("zadaniePercent").GetComponent<TextMesh>().color = Color.yellow;
            GameObject.Find("zadaniePercent").GetComponent<TextMesh>().characterSize = 1.25f;
            savedtime = (int)Time.time;

        }
        if (!tutorialTip1.activeInHierarchy && Time.time > (savedtime + timedelay)&&!tip4)
        {
            tip4 = true;
            // Input stays blocked from step one until here, so the player cannot act while the
            // tips are shown.
            bodyInstanser.input = true;
            tutorialTip3.SetActive(false);
            tutorialText.GetComponent<TextMesh>().text = "Tutorial complete,\n good luck!";
            PlayerPrefs.SetInt("tutorialComplite", 1);
            savedtime = (int)Time.time;
        }
        if (!tutorialTip1.activeInHierarchy && Time.time > (savedtime + timedelay) && !tip5)
        {
            tip5 = true;
            Application.LoadLevel("chapter1");
        }
	}
}
