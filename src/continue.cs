/*
 * Resumes play when the button is released over its collider. It hides the task panel and plane,
 * clears pauseMenu.pause, shows the pause button with its children, and sets bodyInstanser.input.
 * Shapes can't be placed before this, since bodyInstanser.Start clears input.
 */
using System.Collections.Generic;

public class @continue : UnityEngine.MonoBehaviour
{
	public UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
	public UnityEngine.GameObject zadanie;
	public UnityEngine.GameObject plane;
	public UnityEngine.GameObject pauseButton;
	public @continue()
	{
	}
	public virtual  void Update()
	{
		if ((UnityEngine.Input.GetMouseButtonUp(0) && this.gameObject.collider.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, float.PositiveInfinity)))
		{
			zadanie.SetActive(false);
			bodyInstanser.input = true;
			pauseMenu.pause = false;
			pauseButton.SetActive(true);
			foreach (UnityEngine.Transform child in pauseButton.transform)
			{
				child.gameObject.SetActive(true);
			}
			plane.SetActive(false);
		}
	}
	public virtual  void Main()
	{
	}
}
