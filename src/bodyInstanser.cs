/*
 * Runs one play stage: it shows the stage targets, lets the player drop a queue of shapes onto
 * empty space, keeps the percent and shape counters on screen, and raises the fail or win flag on
 * stageBraker. Start copies the targets into statics, resets the shared state and builds the queue
 * preview. Each Update redraws the counters and places body[count] on a click that hits no
 * collider. It rebuilds the preview through iconChanger once changeIcon is set and the button is
 * up.
 */
using System; 
using System.Collections.Generic;

public class bodyInstanser : UnityEngine.MonoBehaviour
{
	public static float zadanieP = 0;
	public static int zadanieTm = 0;
	public static int zadanieTs = 0;
	public static int zadanieB = 0;
	public static bool push = false;
	public UnityEngine.Transform gyroArrow;
	public UnityEngine.Transform[] body;
	public UnityEngine.Transform[] bodyIcons;
	public UnityEngine.Material[] materials;
	public UnityEngine.Material[] usedMaterials;
	public static int count = 0;
	public UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
	public static UnityEngine.Transform freshBody;
	public static UnityEngine.Transform refreshBody;
	public static bool changeIcon = false;
	public UnityEngine.Transform[] icons;
	public UnityEngine.GameObject[] oldIcons;
	public UnityEngine.Transform[] iconsPos;
	public UnityEngine.Material iconMat;
	public UnityEngine.GameObject percentText;
	public UnityEngine.GameObject zadaniePercentText;
	public UnityEngine.GameObject zadanieTimeText;
	public UnityEngine.GameObject bodysText;
	public UnityEngine.GameObject zadanieBodysText;
	public UnityEngine.Vector2 gamePlace;
	/// <summary>
	/// Gate for placing shapes; Start clears it and the continue button's script sets it, so
	/// nothing is placed until the task panel is closed.
	/// </summary>
	public static bool input = false;
	public static UnityEngine.GameObject PText;
	public float zadaniePercent = 0;
	public int zadanieTimeMin = 0;
	public int zadanieTimeSec = 0;
	public int zadanieBodys = 0;
	public static float GPrealTime = 0;
	public static float GPcomplite = 0;
	public static float GP = 0;
	public static float freshPercent = 0;
	public UnityEngine.Transform icon;
	public UnityEngine.GameObject pauseButton;
	public UnityEngine.Transform crest;
	public UnityEngine.GameObject soundButton;
	static bodyInstanser()
	{
		zadanieP = 0f;
		zadanieTm = 0;
		zadanieTs = 0;
		zadanieB = 0;
		count = 0;
		PText = null;
		GPrealTime = 0f;
		GPcomplite = 0f;
		GP = 0f;
		freshPercent = 0f;
	}
	public bodyInstanser()
	{
	}
	/// <summary>
	/// Statics survive scene loads, so every shared value is reset here as well as in the static
	/// constructor, which runs only once.
	/// </summary>
	public virtual  void Start()
	{
		zadanieP = zadaniePercent;
		zadanieTm = zadanieTimeMin;
		zadanieTs = zadanieTimeSec;
		zadanieB = zadanieBodys;
		((UnityEngine.TextMesh)zadaniePercentText.GetComponent(typeof(UnityEngine.TextMesh))).text = ("/ " + zadaniePercent) + "%";
		((UnityEngine.TextMesh)zadanieBodysText.GetComponent(typeof(UnityEngine.TextMesh))).text = "/ " + zadanieBodys;
		((UnityEngine.TextMesh)zadanieTimeText.GetComponent(typeof(UnityEngine.TextMesh))).text = ((("/ " + zadanieTimeMin) + ":") + zadanieTimeSec.ToString("00"));
		changeIcon = false;
		input = false;
		count = 0;
		freshBody = null;
		push = false;
		icon = null;
		PText = percentText;
		// Play area size: a 10 by 8 place gives GP = 80, the divisor that turns live area into a
		// share.
		GP = gamePlace.x * gamePlace.y;
		GPcomplite = 0;
		GPrealTime = 0;
		freshPercent = 0;
		this.generateRandomMaterials();
		this.iconChanger();
		// A sound pref of 0, which is also what a missing key returns, shows the off half of the
		// toggle texture.
		if (UnityEngine.PlayerPrefs.GetInt("sound") == 0)
		{
			soundButton.renderer.material.mainTextureOffset = new UnityEngine.Vector2(0.5f, 0.0f);
		}
		else
		{
			soundButton.renderer.material.mainTextureOffset = new UnityEngine.Vector2(0.0f, 0.0f);
		}
	}
	/// <summary>
	/// Shuffles the materials: each one in order goes into a random empty slot of usedMaterials,
	/// and the draw repeats while the slot is taken. usedMaterials must start with at least
	/// materials.Length null slots. Example with A, B, C: draws 2, 2, 0, 1 put A at 2, retry, B at
	/// 0, C at 1.
	/// </summary>
	public virtual  void generateRandomMaterials()
	{
		int placed = 0;
		while (materials.Length > placed)
		{
			int slot = UnityEngine.Random.Range(0,materials.Length);
			if (usedMaterials[slot] == null)
			{
				usedMaterials[slot] = materials[placed];
				placed++;
			}
		}
	}
	public virtual  void Update()
	{
		// The percent is shown to one decimal, with each share rounded to tenths: GPcomplite
		// 0.4567 gives Round(456.7)/10 = 45.7. A whole result such as 50 gets ".0" appended, so it
		// reads 50.0.
		if (((UnityEngine.Mathf.Round((GPcomplite * 1000)) / 10) + (UnityEngine.Mathf.Round((GPrealTime / GP * 1000)) / 10) - UnityEngine.Mathf.Round(((UnityEngine.Mathf.Round((GPcomplite * 1000)) / 10) + (UnityEngine.Mathf.Round((GPrealTime / GP * 1000)) / 10)))) != 0)
		{
			((UnityEngine.TextMesh)percentText.GetComponent(typeof(UnityEngine.TextMesh))).text = string.Empty + ((UnityEngine.Mathf.Round((GPcomplite * 1000)) / 10) + (UnityEngine.Mathf.Round((GPrealTime / GP * 1000)) / 10));
		}
		else
		{
			((UnityEngine.TextMesh)percentText.GetComponent(typeof(UnityEngine.TextMesh))).text = string.Empty + ((UnityEngine.Mathf.Round((GPcomplite * 1000)) / 10) + (UnityEngine.Mathf.Round((GPrealTime / GP * 1000)) / 10)) + ".0";
		}
		((UnityEngine.TextMesh)bodysText.GetComponent(typeof(UnityEngine.TextMesh))).text = string.Empty + count;
		if (count < body.Length)
		{
			UnityEngine.Vector3 colPos = UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
			// A click that hits no collider places the next shape. One that hits something other
			// than the pause button drops a crest marker instead.
			if (input && UnityEngine.Input.GetMouseButtonDown(0))
			{
				if (!UnityEngine.Physics.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, float.PositiveInfinity))
				{
					push = true;
					freshBody = (UnityEngine.Transform)UnityEngine.Object.Instantiate(body[count],colPos,UnityEngine.Quaternion.identity);
					freshBody.gameObject.SetActive(true);
					foreach (UnityEngine.Transform child in freshBody)
					{
						child.gameObject.SetActive(true);
					}
					// The new shape takes the rotation currently shown by the first preview icon,
					// and its material is handed to verificationZone before count moves on.
					freshBody.eulerAngles = icons[0].eulerAngles;
					verificationZone.instMat = usedMaterials[count];
					UnityEngine.Vector3 pos = freshBody.position;
					pos.z = 0;
					freshBody.position = pos;
					++count;
				}
				else if (!pauseButton.collider.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, float.PositiveInfinity))
				{
					UnityEngine.Transform crest1 = (UnityEngine.Transform)UnityEngine.Object.Instantiate(crest,new UnityEngine.Vector3(colPos.x,colPos.y,-11),UnityEngine.Quaternion.identity);
					crest1.gameObject.SetActive(true);
					foreach (UnityEngine.Transform child in crest1)
					{
						child.gameObject.SetActive(true);
					}
				}
			}
		}
		if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			push = false;
		}
		// Reduces to changeIcon && !push, so the preview is rebuilt only after the button is
		// released.
		if (changeIcon && !push || count == body.Length && changeIcon && !push)
		{
			changeIcon = false;
			this.iconChanger();
		}
		// Out of shapes with the target not reached, once the last shape's share is added (its live
		// area back to 0), means the stage is failed. The target is compared as the win does below.
		if (count >= body.Length && !push && GPrealTime == 0 && UnityEngine.Mathf.Round((GPcomplite * 1000)) / 10 < zadaniePercent)
		{
			stageBraker.failedMenu = true;
			input = false;
		}
		// Win once the completed share, rounded as in the display, reaches zadaniePercent and no
		// shape is being held.
		if (!(UnityEngine.Mathf.Round((GPcomplite * 1000)) / 10 < zadaniePercent) && !push)
		{
			input = false;
			stageBraker.winMenu = true;
		}
	}
	public virtual  void iconChanger()
	{
		// Walks preview slots from last to first. Each old icon gets its destroyer enabled, which
		// schedules its removal. A slot is refilled only while body[count + i] exists, so slots
		// past the queue end empty out.
		for (int i = iconsPos.Length - 1; i >= 0; --i)
		{
			if (icons[i] != null)
			{
				icons[i].GetComponent<destroyer>().enabled = true;
			}
			if (body.Length > count + i)
			{
				// Shape names map to bodyIcons indices 0 to 5; any other name falls back to 0.
				int iconIndex = 0;
				if (body[count + i].name == "triangle")
				{
					iconIndex = 0;
				}
				if (body[count + i].name == "rectangle")
				{
					iconIndex = 1;
				}
				if (body[count + i].name == "square")
				{
					iconIndex = 2;
				}
				if (body[count + i].name == "circle")
				{
					iconIndex = 3;
				}
				if (body[count + i].name == "pentagon")
				{
					iconIndex = 4;
				}
				if (body[count + i].name == "hexagon")
				{
					iconIndex = 5;
				}
				icons[i] = (UnityEngine.Transform)UnityEngine.Object.Instantiate(bodyIcons[iconIndex],iconsPos[i].position,UnityEngine.Quaternion.identity);
				icons[i].gameObject.SetActive(true);
				foreach (UnityEngine.Transform child in icons[i])
				{
					child.gameObject.SetActive(true);
				}
				// Slot 0 previews the shape placed next: it turns through gyroRound instead of
				// reverser and gets iconMat.
				if (i == 0)
				{
					//Gyroscope round angles
					icons[i].GetComponent<reverser>().enabled = false;
					icons[i].GetComponent<gyroRound>().enabled = true;
					icons[i].renderer.material = iconMat;
				}
			}
		}
	}
	public virtual  void Main()
	{
	}
}
