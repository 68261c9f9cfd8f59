// Stand-in for the ad service's plugin object; no ad service is reached. It only counts the ads the
// scripts ask for. The level puts it on an object named and tagged "AdMobPlugin".
public class AdMobPlugin : UnityEngine.MonoBehaviour
{
	public int adsAsked;

	public void showAdMobAd() => adsAsked++;
}
