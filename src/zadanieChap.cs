/*
 * Shows the stars left until the next chapter, whose thresholds are multiples of 20, or a
 * coming-soon message above 120.
 */
using UnityEngine;

public class zadanieChap : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        
	        int x = PlayerPrefs.GetInt("progress");
            // x 35 gives 35/20 = 1, so y is 40 and 5 are shown. x 40 gives 60.
            int y = Mathf.CeilToInt(x/20) * 20 + 20;
            if (x > 120)
            {
                GameObject.Find("selectMenuStar").SetActive(false);
                gameObject.GetComponent<TextMesh>().text = "More stages coming\nsoon!";
            }
            else gameObject.GetComponent<TextMesh>().text = "Collect " + (y - x) + " Stars\nto open next chapter";
            
            
        
	}
}
