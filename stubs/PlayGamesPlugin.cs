// Stand-in for the play-games service's plugin; no sign-in service is reached. It answers a connect
// request by sending PlayerConnectd to its own object, as a connected service would.
public class PlayGamesPlugin : UnityEngine.MonoBehaviour
{
	public void ConnectToPlaySertivce() => gameObject.SendMessage("PlayerConnectd");
}
