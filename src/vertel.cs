/*
 * Spins a rigidbody about z toward rotSpeed and restarts that spin after it is disturbed. A
 * collision clears restarted. While any contact remains or the game is paused, Update stops the
 * restartVertel coroutine. Once both end, Update starts it again, and it sets restarted back to
 * true so it is started only once.
 */
using UnityEngine;
using System.Collections;

public class vertel : MonoBehaviour {
    public float rotSpeed;
    public float leftRight = 1;
    public bool randomiser;
    Vector3 newVelocity;
    bool restarted = true;
    public float smoothTime = 0.3F;
    Vector3 randomRotVelocity;


    /// <summary>
    /// Counts current contacts, so overlapping collisions keep the spin stopped until the last one
    /// ends.
    /// </summary>
    int collisionCount;
    void Update()
    {
        if (!restarted) StartCoroutine("restartVertel");

        if (collisionCount > 0)
        {
            StopCoroutine("restartVertel");
            restarted = false;
        }
        if (pauseMenu.pause)
        {
            StopCoroutine("restartVertel");
            restarted = false;
        }
    }
     
	// Use this for initialization
	IEnumerator restartVertel () 
    {
        restarted = true;
        if (randomiser)
        {
            // With randomiser set, a value from 0 to 2 that falls below 1 picks +1, otherwise -1,
            // so each direction is about equally likely.
            leftRight = Random.Range(0f, 2f);
            if (leftRight < 1) leftRight = 1; else leftRight = -1;
        }
        yield return new WaitForSeconds(0.5f);
        randomRotVelocity = GetComponent<Rigidbody>().velocity + new Vector3(0,0,180*leftRight);
        newVelocity = randomRotVelocity.normalized * rotSpeed;
        // Eases the spin along the chosen direction up toward rotSpeed and stops within 0.05 of
        // it, or when the game is paused.
        while (GetComponent<Rigidbody>().angularVelocity.z / randomRotVelocity.normalized.z < rotSpeed - 0.05f && !pauseMenu.pause)
        {
            // Dividing by the axis's z component turns the current angular velocity into a speed
            // along that axis.
            float newRotSpeed = GetComponent<Rigidbody>().angularVelocity.z / randomRotVelocity.normalized.z;
            newRotSpeed = Mathf.SmoothDamp(newRotSpeed, rotSpeed, ref velocity, smoothTime);
            GetComponent<Rigidbody>().angularVelocity = randomRotVelocity.normalized * newRotSpeed;
            yield return null;
        }
	}
    float velocity = 0.0F;
    void OnCollisionEnter()
    {
        collisionCount++;
        restarted = false;
    }
    void OnCollisionExit()
    {
        collisionCount--;
    }
    void Main()
    {
        StartCoroutine("restartVertel");
    }
}
