/*
 * Destroys its GameObject lifeTime seconds after the component first starts.
 */
using System; 

public class destroyer : UnityEngine.MonoBehaviour
{
	public float lifeTime = 0;
	public destroyer()
	{
	}
	public virtual  void Start()
	{
		UnityEngine.Object.Destroy(this.gameObject,lifeTime);
	}
	public virtual  void Main()
	{
	}
}
