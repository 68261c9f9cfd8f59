/// <summary>
/// Shrinks the object to 100/110 of its size while its collider is pressed, so 1.1 becomes 1.0, and
/// plays the click sound when the sound pref is 1. Any release restores the scale saved in Start,
/// so repeated presses never compound. A release over the collider loads the scene named by scene
/// when isItScene is set. Otherwise scene acts as an action key: one value opens a store page and
/// another only logs. The release branch runs before the press branch in each Update. Start looks
/// up clickSource by name and shares it as a static.
/// </summary>
public class button : UnityEngine.MonoBehaviour
{
	public UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
	public string scene = string.Empty;
	public bool isItScene = false;
	private float scalex = 0;
	private float scaley = 0;
	public static UnityEngine.GameObject clickSource;
	public button()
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
					UnityEngine.Application.LoadLevel(string.Empty + scene);
				}
				else
				{
					if (scene == "RateUs")
					{
						UnityEngine.Application.OpenURL("market://details?id=com.jalderex.fillareawithcolorfulshapes");
					}
					if (scene == "RemoveAds")
					{
						UnityEngine.Debug.Log("Remove Ads clicked");
					}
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
					clickSource.audio.Play();
				}
			}
		}
	}
	public virtual  void Main()
	{
	}
}
