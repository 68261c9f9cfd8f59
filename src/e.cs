/*
 * Loads the menu scene on the second tap, setting the sound preference to 1 and removing itself;
 * intro also resets mapSkuCreated.
 */
using UnityEngine;

public class e : MonoBehaviour {
	private int skip;
	
	public virtual void intro () {
		PlayerPrefs.SetInt("mapSkuCreated", 0);
		PlayerPrefs.SetInt("sound", 1);
		Application.LoadLevel("menu");
	}
	
	public virtual void Update () {
		if(Input.GetMouseButtonDown(0)) skip++;
		if (skip >= 2) {
			PlayerPrefs.SetInt("sound", 1);
			Application.LoadLevel("menu");
			Destroy(this);				
		}
	}
	public virtual void Main () {
		intro ();
	}
}
