/// <summary>
/// Adds the Per, Time and Count values saved for each stage from from to to inclusive into
/// allcount, with missing keys counting 0. It shows the total over 30 in this object's TextMesh,
/// and Main runs loading.
/// </summary>
public class chapterStar : UnityEngine.MonoBehaviour
{
	public int from = 0;
	public int to = 0;
	private int allcount = 0;
	public chapterStar()
	{
	}
	public virtual  void loading()
	{
		int percentStars = 0;
		int timeStars = 0;
		int countStars = 0;
		for (int i = from; i <= to; ++i)
		{
			percentStars += UnityEngine.PlayerPrefs.GetInt("stage" + i + "Per",0);
			timeStars += UnityEngine.PlayerPrefs.GetInt("stage" + i + "Time",0);
			countStars += UnityEngine.PlayerPrefs.GetInt("stage" + i + "Count",0);
		}
		allcount += percentStars + timeStars + countStars;
		((UnityEngine.TextMesh)this.gameObject.GetComponent(typeof(UnityEngine.TextMesh))).text = allcount + "/30";
	}
	public virtual  void Main()
	{
		loading();
	}
}
