/*
 * Copies the inspector materials into static fields in Start, so each starsMateralClient can reach
 * them without holding a reference.
 */
using UnityEngine;

public class starsMateralServer : MonoBehaviour
{
	public Material star1;
	public Material star2;
	public Material star3;
	public Material star4;
	public Material star5;
	
	public static Material astar1;
	public static Material astar2;
	public static Material astar3;
	public static Material astar4;
	public static Material astar5;
	
	// Use this for initialization
	public void Start ()
	{
		astar1 = star1;
		astar2 = star2;
		astar3 = star3;
		astar4 = star4;
		astar5 = star5;
	}
}
