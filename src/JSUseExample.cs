/// <summary>
/// Draws a Connect button that sends ConnectToPlaySertivce to this GameObject's components, and
/// logs when the PlayerConnectd or PlayerDisconected messages arrive.
/// </summary>
public class JSUseExample : UnityEngine.MonoBehaviour
{
	public JSUseExample()
	{
	}
	public virtual  void OnGUI()
	{
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(10,70,200,70), "Connect"))
		{
			this.gameObject.SendMessage("ConnectToPlaySertivce");
		}
	}
	public virtual  void PlayerConnectd()
	{
		UnityEngine.Debug.Log("Player Connected Event received");
	}
	public virtual  void PlayerDisconected()
	{
		UnityEngine.Debug.Log("Player Disconected Event received");
	}
	public virtual  void Main()
	{
	}
}
