/*
 * Copies the three inspector clips into statics in Awake and keeps the object alive across scene
 * loads. Main yields one frame, then stops this object's audio if the sound pref is 0.
 */
using System; 
using System.Collections.Generic;

public class dontDestroy : UnityEngine.MonoBehaviour
{
	public static UnityEngine.AudioClip audio1;
	public static UnityEngine.AudioClip audio2;
	public static UnityEngine.AudioClip audio3;
	public UnityEngine.AudioClip a1;
	public UnityEngine.AudioClip a2;
	public UnityEngine.AudioClip a3;
	public dontDestroy()
	{
	}
	public virtual  void Awake()
	{
		audio1 = a1;
		audio2 = a2;
		audio3 = a3;
		UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
	}
	public virtual  System.Collections.IEnumerator Main()
	{
		yield return null;
		if (UnityEngine.PlayerPrefs.GetInt("sound") == 0)
		{
			this.gameObject.audio.Stop();
		}
	}
}
