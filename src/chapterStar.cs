public class chapterStar : UnityEngine.MonoBehaviour
{
	public int from = 0;
	public int to = 0;
	private int allcount = 0;
	public chapterStar()
	{
	}
	/// <summary>
	/// Sums three saved star values for stages from through to, both inclusive, against a fixed
	/// maximum of 30.
	/// </summary>
	public virtual  void loading()
	{
		int cogcolor = (int)0;
		int cogtime = (int)0;
		int cogcount = (int)0;
		for (int i = from; i <= to; ++i)
		{
			cogcolor += UnityEngine.PlayerPrefs.GetInt("stage" + i + "Per",0);
			cogtime += UnityEngine.PlayerPrefs.GetInt("stage" + i + "Time",0);
			cogcount += UnityEngine.PlayerPrefs.GetInt("stage" + i + "Count",0);
		}
		// allcount is never reset, so calling this again adds the totals a second time.
		allcount += cogcolor + cogtime + cogcount;
		((UnityEngine.TextMesh)this.gameObject.GetComponent(typeof(UnityEngine.TextMesh))).text = allcount + "/30";
	}
	public virtual  void Main()
	{
		loading();
	}
}
