/*
 * Each click casts a ray from the main camera through the mouse, and a hit on stageText's collider
 * loads the stages scene.
 */
using UnityEngine;

public class stageSelectMenu : MonoBehaviour
{
	public GameObject 	stageText;
	public RaycastHit 	hit;
	
	
	// Update is called once per frame
	public void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(stageText.collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
				Application.LoadLevel("stages");
		}
	}
}
