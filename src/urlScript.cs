/*
 * Makes an object behave as a press button: pressing the left button over its collider shrinks it
 * to 100/110 of its size and, when the "sound" preference is 1, plays the shared click sound. Any
 * left-button release restores the size saved at start and opens url if isItUrl is set and the
 * pointer is over the collider.
 */
using UnityEngine;
using System;

[System.Serializable]
public class urlScript : MonoBehaviour
{
				public RaycastHit hit;
				public string url;
				public bool isItUrl;
				private float scalex = 0;
				private float scaley = 0;
				[System.NonSerialized]
				public static GameObject clickSource;
				public virtual void Start ()
				{
								// The scale is saved once so every release returns to this size
								// and repeated presses don't keep shrinking it.
								scalex = transform.localScale.x;
								scaley = transform.localScale.y;
								clickSource = GameObject.Find ("clickSource");
				}
    public virtual void Update ()
    {
								Vector3 scale;
								if (Input.GetMouseButtonUp(0)) {
												scale = transform.localScale;
												scale.x = scalex;
												transform.localScale = scale;
												scale = transform.localScale;
												scale.y = scaley;
												transform.localScale = scale;
												// The release must also hit the collider, so
												// dragging off the object cancels the link.
												if (gameObject.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, float.PositiveInfinity) && isItUrl == true) {
																Application.OpenURL (url);
												}
								}
								if (!Input.GetMouseButtonDown (0)) {
												return;
								}
								if (gameObject.collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, float.PositiveInfinity)) {
												scale = transform.localScale;
												// For example, an x scale of 1.1 becomes 1.0.
												scale.x = transform.localScale.x / 110 * 100;
												transform.localScale = scale;
												scale = transform.localScale;
												scale.y = transform.localScale.y / 110 * 100;
												transform.localScale = scale;
												if (PlayerPrefs.GetInt ("sound") == 1) {
															clickSource.audio.time = 0.96f;
															clickSource.audio.Play ();
												}
								}
				}
    public virtual void Main ()
    {
    }
}
