/*
 * Shows how many more stars the saved progress needs for the next stage. Progress 0 to 3 gets
 * fixed counts, progress above 120 gets a coming-soon message, and any other value gets the gap to
 * the next even number.
 */
using UnityEngine;

public class zadanie : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        int x = PlayerPrefs.GetInt("progress");
        if (x == 0)
            gameObject.GetComponent<TextMesh>().text ="Collect "+"4"+" Stars\nto open next stage";
        else if (x == 1)
            gameObject.GetComponent<TextMesh>().text = "Collect " + "3" + " Stars\nto open next stage";
        else if (x == 2)
            gameObject.GetComponent<TextMesh>().text = "Collect " + "2" + " Stars\nto open next stage";
        else if (x == 3)
            gameObject.GetComponent<TextMesh>().text = "Collect " + "1" + " Stars\nto open next stage";
        else if (x > 120)
        {
            GameObject.Find("selectMenuStar").SetActive(false);
            gameObject.GetComponent<TextMesh>().text = "More stages coming\nsoon!";
        }
        else
        {

            // For x 5, integer division gives 2, the ceiling of 1.99 is 2, so y is 6 and 1 star is
            // shown. For x 4, y is also 6, so 2 are shown.
            int y = Mathf.CeilToInt(x / 2 - 0.01f) * 2 + 2;
            gameObject.GetComponent<TextMesh>().text = "Collect " + (y - x) + " Stars\nto open next level";
        }
	}
}
