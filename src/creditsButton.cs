/*
 * A press on its collider shrinks the button to 100/110 and may play a click, and a release
 * anywhere restores the Start scale. When isItScene is set, a release over it flips toggle and
 * applies it through credits. credits switches between a view with the play button hidden and the
 * back label, and one with play restored.
 */
using System.Collections.Generic;

public class creditsButton : UnityEngine.MonoBehaviour
{
	public UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
	public string scene = string.Empty;
	public bool isItScene = false;
	public UnityEngine.GameObject creditsGo;
	public UnityEngine.GameObject playButton;
	public UnityEngine.GameObject backButton;
	private bool toggle = false;
	private float scalex = 0;
	private float scaley = 0;
	public static UnityEngine.GameObject clickSource;
	public creditsButton()
	{
	}
	public virtual  void Start()
	{
		scalex = this.gameObject.transform.localScale.x;
		scaley = this.gameObject.transform.localScale.y;
		clickSource = UnityEngine.GameObject.Find("clickSource");
	}
	public virtual  void Update()
	{
		if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			UnityEngine.Vector3 scaleX = this.transform.localScale;
			scaleX.x = scalex;
			this.transform.localScale = scaleX;
			UnityEngine.Vector3 scaleY = this.transform.localScale;
			scaleY.y = scaley;
			this.transform.localScale = scaleY;
			if (this.gameObject.collider.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, float.PositiveInfinity))
			{
				if (isItScene)
				{
					// toggle is flipped before credits reads it, so each qualifying release
					// alternates the two views.
					toggle = !toggle;
					this.credits();
				}
			}
		}
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			if (this.gameObject.collider.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, float.PositiveInfinity))
			{
				UnityEngine.Vector3 scaleX = this.transform.localScale;
				scaleX.x = this.transform.localScale.x / 110 * 100;
				this.transform.localScale = scaleX;
				UnityEngine.Vector3 scaleY = this.transform.localScale;
				scaleY.y = this.transform.localScale.y / 110 * 100;
				this.transform.localScale = scaleY;
				if (UnityEngine.PlayerPrefs.GetInt("sound") == 1)
				{
					// The click clip starts 0.96 seconds in and plays only when the sound pref is
					// 1.
					clickSource.audio.time = 0.96f;
					clickSource.audio.Play();
				}
			}
		}
	}
	/// <summary>
	/// When toggle is true, the play button is hidden and backButton reads back. When it is false,
	/// the button and its children are reactivated and the label reads credits. creditsGo text is
	/// emptied in both states.
	/// </summary>
	public virtual  void credits()
	{
		if (toggle)
		{
			playButton.SetActive(false);
			((UnityEngine.TextMesh)backButton.GetComponent(typeof(UnityEngine.TextMesh))).text = "back";
			((UnityEngine.TextMesh)creditsGo.GetComponent(typeof(UnityEngine.TextMesh))).text = string.Empty;
		}
		else
		{
			playButton.SetActive(true);
			foreach (UnityEngine.Transform child in playButton.transform)
			{
				child.gameObject.SetActive(true);
			}
			((UnityEngine.TextMesh)backButton.GetComponent(typeof(UnityEngine.TextMesh))).text = "credits";
			((UnityEngine.TextMesh)creditsGo.GetComponent(typeof(UnityEngine.TextMesh))).text = string.Empty;
		}
	}
	public virtual  void Main()
	{
	}
}
