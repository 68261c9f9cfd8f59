/*
 * Chapter button in a scrolling menu. A press on its collider followed by a release on it counts
 * as a tap, as long as the chapters set moved less than 5 units in between. An unlocked chapter
 * then shows Loading, stores the rounded set position under posVar and loads the scene named
 * chapter plus its number.
 */
using UnityEngine;
using System.Collections;

public class menuChaptersSelecter : MonoBehaviour {
	public int chapter;
	public string posVar;
	public GameObject locked;
	public GameObject unLocked;
	
	static public int selectedChapter;
	static public bool chapterSelected;
	
	private bool selected = false;
	private GameObject chapterSet;
	
	private RaycastHit hit;
	private float parPos;
	private float velocity;
	
	private GameObject loadingText;
	private bool available = true;
	
	public virtual void OnEnable () {
		// Buttons sit 40 units apart starting at 0: chapter 3 is at x 80.
		transform.localPosition = new Vector3((chapter * 40) - 40, transform.localPosition.y, transform.localPosition.z);
	}
	
	public virtual IEnumerator Start () {
		loadingText = GameObject.Find("loading");
		chapterSet = GameObject.Find("chapters");
		selectedChapter = 0;
		selected = false;
		((TextMesh)loadingText.GetComponent(typeof(TextMesh))).text = "";
		// Locking waits one frame; chapter N needs progress of at least (N-1)*20, so chapter 3
		// needs 40.
		yield return null;
		if (PlayerPrefs.GetInt("progress") < ((chapter - 1) * 20)) {
			locked.SetActive(true);
			unLocked.SetActive(false);
			available = false;
		} else {
			locked.SetActive(false);
			unLocked.SetActive(true);
			available = true;			
		}
	}
	
	public virtual void Update () {		
		if(Input.GetMouseButtonDown(0) && collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)){
			selected = true;
			parPos = Mathf.Round(chapterSet.transform.position.x);
		}
		if(Input.GetMouseButtonUp(0)){
		if (Mathf.Abs(parPos - chapterSet.transform.position.x) < 5) {
		if (available && selected && collider.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity)) {
			StartCoroutine(loading());
			selected = false;
		}} }
	}
	
	public virtual IEnumerator loading () {
		((TextMesh)loadingText.GetComponent(typeof(TextMesh))).text = "Loading";
		// One frame lets the Loading text appear before the synchronous scene load.
		yield return null;	
		PlayerPrefs.SetFloat(posVar, parPos);
		Application.LoadLevel("chapter" + chapter);		
	}
}
