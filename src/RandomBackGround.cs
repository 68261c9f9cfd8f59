/*
 * Start picks a random index 0 to 6 into randobg and makes that material the renderer's shared
 * material.
 */
using System; 

public class RandomBackGround : UnityEngine.MonoBehaviour
{
	public UnityEngine.Material[] materials;
	public int randobg = 0;
	public RandomBackGround()
	{
	}
	public virtual  void Start()
	{
		randobg = UnityEngine.Random.Range(0,7);
		this.renderer.sharedMaterial = materials[randobg];
	}
	public virtual  void Update()
	{
	}
	public virtual  void Main()
	{
	}
}
