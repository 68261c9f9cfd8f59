/*
 * Waits a frame so starsMateralServer's Start has filled its static materials. It then reads this
 * stage's three saved goal flags and picks a matching material. The five handled combinations are:
 * none, percent only, percent and time, percent and count, and all three. Any other combination
 * leaves the material unchanged.
 */
using UnityEngine;
using System.Collections;

public class starsMateralClient : MonoBehaviour
{
	public int stage;
	
	private bool first;
	private bool second;
	private bool third;
	
	
	public IEnumerator Start ()
	{
		yield return null;
		first = false;
		second = false;
		third = false;
		if(PlayerPrefs.GetInt("stage" + stage +"Per") == 1)
			first = true;
		if(PlayerPrefs.GetInt("stage" + stage +"Time") == 1)
			second = true;
		if(PlayerPrefs.GetInt("stage" + stage +"Count") == 1)
			third = true;
		
		if(first && !second && !third)
			gameObject.renderer.material = starsMateralServer.astar1;
		if(first && second && !third)
			gameObject.renderer.material = starsMateralServer.astar2;
		if(first && second && third)
			gameObject.renderer.material = starsMateralServer.astar3;
		if(first && !second && third)
			gameObject.renderer.material = starsMateralServer.astar4;
		if(!first && !second && !third)
			gameObject.renderer.material = starsMateralServer.astar5;
		
		
	}
	
}
