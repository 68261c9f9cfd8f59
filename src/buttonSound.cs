/// <summary>
/// Toggles the saved sound setting when its collider is pressed. sound flips the sound pref between
/// 0 and 1, shows the matching half of the toggle texture, and enables or disables the audio on the
/// object found as musicBox(Clone). The press also shrinks the button to 100/110 of its size, and
/// any release restores the size saved in Start. Because sound runs before the click check, the
/// click plays only when the press has just turned sound on, starting 0.2 seconds into its clip. A
/// missing pref reads as 0, so the button then starts showing off.
/// </summary>
public class buttonSound : UnityEngine.MonoBehaviour
{
	public UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
	private float scalex = 0;
	private float scaley = 0;
	private UnityEngine.GameObject musicBox;
	public static UnityEngine.GameObject clickSource;
	public buttonSound()
	{
	}
	public virtual  void Start()
	{
		scalex = this.gameObject.transform.localScale.x;
		scaley = this.gameObject.transform.localScale.y;
		musicBox = UnityEngine.GameObject.Find("musicBox(Clone)");
		clickSource = UnityEngine.GameObject.Find("clickSource");
		if (UnityEngine.PlayerPrefs.GetInt("sound") == 0)
		{
			this.gameObject.renderer.material.mainTextureOffset = new UnityEngine.Vector2(0.5f, 0.0f);
		}
		else
		{
			this.gameObject.renderer.material.mainTextureOffset = new UnityEngine.Vector2(0.0f, 0.0f);
		}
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
		}
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			if (this.gameObject.collider.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, float.PositiveInfinity))
			{
				this.sound();
				UnityEngine.Vector3 scaleX = this.transform.localScale;
				scaleX.x = this.transform.localScale.x / 110 * 100;
				this.transform.localScale = scaleX;
				UnityEngine.Vector3 scaleY = this.transform.localScale;
				scaleY.y = this.transform.localScale.y / 110 * 100;
				this.transform.localScale = scaleY;
				if (UnityEngine.PlayerPrefs.GetInt("sound") == 1)
				{
					clickSource.audio.time = 0.2f;
					clickSource.audio.Play();
				}
			}
		}
	}
	public virtual  void sound()
	{
		if (UnityEngine.PlayerPrefs.GetInt("sound") != 0)
		{
			UnityEngine.PlayerPrefs.SetInt("sound",0);
			this.gameObject.renderer.material.mainTextureOffset = new UnityEngine.Vector2(0.5f, 0.0f);
			musicBox.audio.enabled = false;
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("sound",1);
			this.gameObject.renderer.material.mainTextureOffset = new UnityEngine.Vector2(0.0f, 0.0f);
			musicBox.audio.enabled = true;
		}
	}
	public virtual  void Main()
	{
	}
}
