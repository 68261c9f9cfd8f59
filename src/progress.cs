/*
 * Sums three saved star counts for each stage from through to, and shows their share of all as a
 * rounded percentage.
 */
using UnityEngine;

[System.Serializable]
public class progress : MonoBehaviour
{
	public int all;
	public int from;
	public int to;
	float allcount;

	void  loading ()
	{
		var  percentStars = 0;
		var  timeStars = 0;
		var  countStars = 0;
		for(var stage = from;stage <= to;stage++) {
			percentStars += PlayerPrefs.GetInt (("stage" + stage) + "Per");
			timeStars += PlayerPrefs.GetInt (("stage" + stage) + "Time");
			countStars += PlayerPrefs.GetInt (("stage" + stage) + "Count");
		}
		// allcount is a float, so 45 stars with all = 90 shows "Progress 50%".
		allcount += (percentStars + timeStars) + countStars;
		((TextMesh)gameObject.GetComponent (typeof(TextMesh))).text = ("Progress " + Mathf.Round ((allcount / all) * 100)) + "%";
	}

	void  Main ()
	{
		loading ();
	}
}
