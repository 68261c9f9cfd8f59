/*
 * Scrolls stageSet sideways by drag, with fling, spring-back at the edges and snapping. While the
 * button is held, the set moves by the rounded pointer change each frame. On release it gets an x
 * velocity of 15 times the last frame's change. More than 10 units past 0 or menuLength, it eases
 * back to that end, and once slower than 15 it eases to the nearest multiple of 40. The static
 * push, loading and selectedStage are read by the stage buttons.
 */
using UnityEngine;

public class menuScroller : MonoBehaviour {
	public Transform stageSet;
	public string posVar;
	public int menuLength = -360;
	private RaycastHit hit;
	static public bool push;
	private float lastTouch;
	private float velocity;
	private bool predel;
	static public int selectedStage;
	static public bool loading;
		
	public virtual void Start () {
		selectedStage = 0;
		loading = false;
		stageSet.position = new Vector3(PlayerPrefs.GetFloat(posVar), stageSet.position.y, stageSet.position.z);	
	}	

	public virtual void Update () {
		Vector3 touch = Input.mousePosition;
		Vector3 touchWorld = Camera.main.ScreenToWorldPoint(touch);
		
		if(Input.GetMouseButtonDown(0) && !loading){
			push = true;
			lastTouch = touchWorld.x;
			stageSet.rigidbody.velocity = new Vector3(0, stageSet.rigidbody.velocity.y, stageSet.rigidbody.velocity.z);
		}
		if (Input.GetMouseButtonUp(0)){
			push = false;
			if (!loading){
				// A 4-unit change gives velocity 60; 12 units would give 180 and is set to 150.
				if ((touchWorld.x - lastTouch) * 15 <= 150) {
					stageSet.rigidbody.velocity = new Vector3((touchWorld.x - lastTouch) * 15,
						stageSet.rigidbody.velocity.y, stageSet.rigidbody.velocity.z);
				} else {
					stageSet.rigidbody.velocity = new Vector3(150,
						stageSet.rigidbody.velocity.y, stageSet.rigidbody.velocity.z);
				}
			}
		}
		if (stageSet.position.x > 10 && !push) {
			predel = true;
			stageSet.rigidbody.velocity = new Vector3(0, stageSet.rigidbody.velocity.y, stageSet.rigidbody.velocity.z);
			stageSet.position = new Vector3(Mathf.SmoothDamp(stageSet.position.x, 0, ref velocity, 0.2F), stageSet.position.y, stageSet.position.z);
	    }
		else if (stageSet.position.x < menuLength - 10 && !push) {
			predel = true;
			stageSet.rigidbody.velocity = new Vector3(0, stageSet.rigidbody.velocity.y, stageSet.rigidbody.velocity.z);
			stageSet.position = new Vector3(Mathf.SmoothDamp(stageSet.position.x, menuLength, ref velocity, 0.2F), stageSet.position.y, stageSet.position.z);
	    } else predel = false;
    	if (!push && !predel) {
			if (Mathf.Abs(stageSet.rigidbody.velocity.x) < 15) {
				// At x -93: -93/40 is -2.325, which rounds to -2, so the set eases to -80.
				stageSet.position = new Vector3(Mathf.SmoothDamp(stageSet.position.x, Mathf.Round(stageSet.position.x/40)*40, ref velocity, 0.2F), stageSet.position.y, stageSet.position.z);
			}
    	} if (push) {
			stageSet.position = new Vector3(stageSet.position.x + (Mathf.Round(touchWorld.x) - Mathf.Round(lastTouch)), stageSet.position.y, stageSet.position.z);		
		}
		// Stored every frame, so drag and fling use only the latest frame's change.
		lastTouch = touchWorld.x;
	}
}
