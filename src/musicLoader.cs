/*
 * Spawns the assigned prefab at the origin unless an object named after it plus "(Clone)" already
 * exists.
 */
using UnityEngine;

[System.Serializable]
public class musicLoader : MonoBehaviour
{
	public GameObject musicSource;

	void  Start ()
	{
		if (!GameObject.Find (musicSource.name + "(Clone)")) {
			Instantiate (musicSource.transform, new Vector3 (0, 0, 0), Quaternion.identity);
		}
	}

	void  Main ()
	{
	}
}
