/// <summary>
/// Each frame, a left-click whose camera ray hits the stageText object's collider loads the scene
/// named menu. The hit details are written into the public hit field.
/// </summary>
public class backToMenu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject stageText;
	public UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
	public backToMenu()
	{
	}
	public virtual  void Update()
	{
		if ((UnityEngine.Input.GetMouseButtonDown(0) && stageText.collider.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out hit, float.PositiveInfinity)))
		{
			UnityEngine.Application.LoadLevel("menu");
		}
	}
	public virtual  void Main()
	{
	}
}
