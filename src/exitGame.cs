/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class exitGame : MonoBehaviour {
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
}
