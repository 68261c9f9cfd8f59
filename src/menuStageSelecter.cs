/*
 * Stage button in the scrolling menu, tapped the same way as the chapter buttons. selfPos sets its
 * slot and order. stage sets the scene index and, above 3, the lock, which needs progress of at
 * least (stage-1)*2. The loading coroutine sets menuScroller.loading and selectedStage, which
 * blocks new scroller presses and makes the other buttons slide out to x 100 or -100 in Update.
 * Meanwhile the chosen button eases to x 0, then the Loading text counts up and the scene loads.
 */
using UnityEngine;
using System.Collections;

public class menuStageSelecter : MonoBehaviour {
	public int stage; 
	public int selfPos;
	public string posVar;
	public GameObject parent;
	public GameObject locked;
	public GameObject unLocked;
	
	private RaycastHit hit;
	private bool selected = false;
	private Vector3 lastTouch;
	private float parPos;
	
	private GameObject loadingText;
	private float velocity;
	
	private bool available = true;
	
	public virtual IEnumerator Start () {
		yield return null;
		// Stages 1 to 3 are never locked here; stage 5 needs progress 8.
		if (stage > 3) {
			if (PlayerPrefs.GetInt("progress") < ((stage - 1) * 2)) {
				locked.SetActive(true);
				unLocked.SetActive(false);		
				available = false;
			} else {
				locked.SetActive(false);
				unLocked.SetActive(true);
				available = true;
			}
		}
			loadingText = GameObject.Find("loading");	
		((TextMesh)loadingText.GetComponent(typeof(TextMesh))).text = "";	

	}
	
	public virtual void OnEnable () {
		transform.localPosition = new Vector3((selfPos * 40) - 40, transform.localPosition.y, transform.localPosition.z);
	}
	
	public virtual void Update () {		
		Vector3 touch = Input.mousePosition;
		
		if (menuScroller.loading) {
		// Buttons after the chosen slot move right, and those before it move left.
		if (menuScroller.selectedStage < selfPos) transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, 100, ref velocity, 0.2F), transform.position.y, transform.position.z);
		if (menuScroller.selectedStage > selfPos) transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, -100, ref velocity, 0.2F), transform.position.y, transform.position.z);	
		}
		
		if(Input.GetMouseButtonDown(0) && collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			selected = true;
			parPos = Mathf.Round(parent.transform.position.x);
		}
		if(Input.GetMouseButtonUp(0)){
		if (Mathf.Abs(parPos - parent.transform.position.x) < 5) {
		if (available && selected && collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity)) {
			StartCoroutine(loading());
			selected = false;
		}} }
		lastTouch = touch;		
	}
	
	public virtual IEnumerator loading () {
		menuScroller.loading = true;
		menuScroller.selectedStage = selfPos;
		PlayerPrefs.SetFloat(posVar, parPos);
		// Runs until the button is within 0.5 of x 0, one SmoothDamp step per frame with a 0.2
		// second smoothing time.
		while (Mathf.Abs(transform.position.x) > 0.5F) {
			transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, 0, ref velocity, 0.2F), transform.position.y, transform.position.z);
			yield return null;
		}
		yield return null;
		((TextMesh)loadingText.GetComponent(typeof(TextMesh))).text = "Loading";
		yield return new WaitForSeconds(0.2F);
		((TextMesh)loadingText.GetComponent(typeof(TextMesh))).text = "Loading .";
		yield return new WaitForSeconds(0.5F);
		((TextMesh)loadingText.GetComponent(typeof(TextMesh))).text = "Loading . .";
		yield return new WaitForSeconds(0.9F);
		((TextMesh)loadingText.GetComponent(typeof(TextMesh))).text = "Loading . . .";
		yield return new WaitForSeconds(0.2F);
		// Loads by build index, not by name.
		Application.LoadLevel(stage);
	}
}
