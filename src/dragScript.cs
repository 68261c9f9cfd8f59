/*
 * Lets the player steer a growing shape with the pointer and drop it, then reports the share it
 * covers. While canMove holds, each physics step grows the body, clears its velocity and pulls it
 * toward the pointer. More contacts than normalCollisionCount, or a left-button release, places
 * it: gravity is restored and percenter starts. percenter shrinks the shape until collisionCount
 * is zero and then shows the share. LateUpdate and percenter write the current area to
 * bodyInstanser.GPrealTime, using the formula picked by the shape flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class dragScript : MonoBehaviour {
	public int normalCollisionCount;	
	/// <summary>
	/// Longest step per physics update toward the pointer; Start squares it so the check needs no
	/// square root.
	/// </summary>
	public float moveLimit = 0.5F;
	public float collisionMoveFactor = 0.01F;
	public Camera cam;
	public float speed = 2;
	public int placedMass = 0;

	public GameObject border;
	public GameObject texture;
	
	public int scalerSpeed = 1;
	
	public Transform objtext;
	/// <summary>
	/// Set when percenter spawns the result text, so that text and its bookkeeping happen once.
	/// </summary>
	public bool objtextInst = false;
	
	/// <summary>
	/// Shape flags pick the area formula; if several are true, the last one checked overwrites the
	/// rest.
	/// </summary>
	public bool square = false;
	public bool rectangle = false;
	public bool circle = false;
	public bool triangle = false;
	public bool pentagon = false;
	public bool hexagon = false;

	private Rigidbody myRigidbody;	
	private Transform myTransform;
	private bool canMove = true;
	private bool gravitySetting = false;	
	private float sqrMoveLimit;	
	private int collisionCount = 0;	
	private Transform camTransform;

	public virtual void Start () {
		myRigidbody = rigidbody;
		myTransform = transform;
		if (! cam)
			cam = Camera.main;
		if (! cam) {
			Debug.LogError("Can't find camera tagged MainCamera");
			return;
		}
		camTransform = cam.transform;
		sqrMoveLimit = moveLimit * moveLimit;
		// The inspector gravity setting is saved and switched off so the shape floats while
		// dragged; placing restores it.
		gravitySetting = myRigidbody.useGravity;
		myRigidbody.useGravity = false;
		canMove = true;

	}

	public virtual void OnCollisionEnter () {
		collisionCount++;
	}

	public virtual void OnCollisionExit () {
		collisionCount--;
	}
	/// <summary>
	/// Flips sign before each use, so z alternates between its start and 0.1 below it instead of
	/// drifting.
	/// </summary>
	float depthStep = 0.1F;

	public virtual void FixedUpdate () {
		if (canMove) {
			depthStep *= - 1;
			// Growth per step is deltaTime times scalerSpeed on x and y, for example 0.02 units
			// with a 0.02 step and speed 1.
			transform.localScale += new Vector3(Time.deltaTime * scalerSpeed, Time.deltaTime * scalerSpeed, 0);
			transform.localPosition += new Vector3(0, 0, depthStep);
			myRigidbody.velocity = Vector3.zero;
			myRigidbody.angularVelocity = Vector3.zero;

			//mouse coordinate transformation in free movement			
			Vector2 mouseScreen = Input.mousePosition;
			Vector3 mouseWorldTarget = cam.ScreenToWorldPoint(new Vector3(mouseScreen.x, mouseScreen.y, 130f));
			Vector3 direction = mouseWorldTarget - myTransform.position;
			
			// Too many contacts places the shape where it is, with only a collisionMoveFactor
			// nudge toward the pointer.
			if (collisionCount > normalCollisionCount) {					
				myRigidbody.mass = placedMass;
				direction = direction.normalized * collisionMoveFactor;		
			
				StartCoroutine(percenter());
				myRigidbody.useGravity = gravitySetting;
				canMove = false;
			}else if (direction.sqrMagnitude > sqrMoveLimit) {
				direction = direction.normalized * moveLimit;			
			}
			
			myRigidbody.MovePosition(myRigidbody.position + direction);
		}
		
		// Only a release while the shape still moves places it; once canMove is false its percenter
		// is already running, and a second one would shrink it twice as fast.
		if (Input.GetMouseButtonUp(0) && canMove) {
			myRigidbody.mass = placedMass;
			StartCoroutine(percenter());
			myRigidbody.useGravity = gravitySetting;
			canMove = false;
		}	
	}
	
	/// <summary>
	/// Records the area of the current size each frame; a circle with x scale 4 gives PI times 2
	/// times 2, about 12.57.
	/// </summary>
	public virtual void LateUpdate() {
			if(square){
				bodyInstanser.GPrealTime = transform.localScale.x * transform.localScale.y;
			}
			if(rectangle){
				bodyInstanser.GPrealTime = transform.localScale.x * transform.localScale.y / 2;
			}
			if(circle){
				bodyInstanser.GPrealTime = Mathf.PI * (transform.localScale.x / 2) * (transform.localScale.x / 2);
			}
			if(triangle){
				bodyInstanser.GPrealTime = Mathf.Sqrt(3) / 4 * transform.localScale.x * transform.localScale.x;
			}
			if(pentagon){
				bodyInstanser.GPrealTime = transform.localScale.x * transform.localScale.x * 0.65731f;
			}
			if(hexagon){
				bodyInstanser.GPrealTime = 3 * Mathf.Sqrt(3) / 2 * (transform.localScale.x / 2) * (transform.localScale.x / 2);
			}
	}
		
	/// <summary>
	/// Rounds the scale to whole units, then shrinks x and y by one per frame while any contact
	/// remains, updating the area each time. After that it runs once: it spawns the result text,
	/// adds the ratio to GPcomplite, clears GPrealTime, and removes the drag components and itself.
	/// </summary>
	public virtual IEnumerator percenter() {
				transform.localScale = new Vector3 (Mathf.Round (transform.localScale.x), Mathf.Round (transform.localScale.y), transform.localScale.z);		
		while (collisionCount > 0) {	
			transform.localScale = transform.localScale - new Vector3 (1, 1, 0);
			if(square){
				bodyInstanser.GPrealTime = transform.localScale.x * transform.localScale.y;
			}
			if(rectangle){
				bodyInstanser.GPrealTime = transform.localScale.x * transform.localScale.y / 2;
			}
			if(circle){
				bodyInstanser.GPrealTime = Mathf.PI * (transform.localScale.x / 2) * (transform.localScale.x / 2);
			}
			if(triangle){
				bodyInstanser.GPrealTime = Mathf.Sqrt(3) / 4 * transform.localScale.x * transform.localScale.x;
			}
			if(pentagon){
				bodyInstanser.GPrealTime = transform.localScale.x * transform.localScale.x * 0.65731f;
			}
			if(hexagon){
				bodyInstanser.GPrealTime = 3 * Mathf.Sqrt(3) / 2 * (transform.localScale.x / 2) * (transform.localScale.x / 2);
			}
			yield return null;
		}
		if (!objtextInst) {
			objtextInst = true;
			Transform textPerc = 
				Object.Instantiate(objtext, new Vector3(transform.position.x, transform.position.y, -11),
				transform.rotation) as Transform;
			textPerc.gameObject.SetActive(true);
			foreach (Transform child in textPerc) {
				child.gameObject.SetActive(true);
			}
			
			// The share is rounded to one decimal place. GPrealTime 12 and GP 40 give 0.3, then
			// 300, then 30, shown as Good with 30%. A share of 40 or more shows Amazing, and a
			// share below 20 shows only the number.
			if (Mathf.Round(bodyInstanser.GPrealTime/bodyInstanser.GP * 1000)/10 >= 20 && Mathf.Round(bodyInstanser.GPrealTime/bodyInstanser.GP * 1000)/10 < 40) {
				((TextMesh)textPerc.GetComponent(typeof(TextMesh))).text = "Good!\n" + Mathf.Round(bodyInstanser.GPrealTime/bodyInstanser.GP * 1000)/10 + "%";
			} else if (Mathf.Round(bodyInstanser.GPrealTime/bodyInstanser.GP * 1000)/10 >= 40) {
				((TextMesh)textPerc.GetComponent(typeof(TextMesh))).text = "Amazing!\n" + Mathf.Round(bodyInstanser.GPrealTime/bodyInstanser.GP * 1000)/10 + "%";
			} else {
				((TextMesh)textPerc.GetComponent(typeof(TextMesh))).text = "" + Mathf.Round(bodyInstanser.GPrealTime/bodyInstanser.GP * 1000)/10 + "%";
			}
			bodyInstanser.GPcomplite += bodyInstanser.GPrealTime/bodyInstanser.GP;
			bodyInstanser.GPrealTime = 0;
			myRigidbody.useGravity = gravitySetting;
			Destroy(border.GetComponent("translater"));
			Destroy(texture.GetComponent("translater"));
			Destroy(texture.GetComponent("material"));
			// Off at once, or its LateUpdate sets the recorded share again before the destroy.
			enabled = false;
			Destroy(this);
		}
	}

	public virtual void Main () {
		Input.multiTouchEnabled = false;
	}
}
