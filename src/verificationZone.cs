/*
 * Resolves a placement zone once its Main coroutine runs. If something entered the trigger, it
 * spawns a crest marker and lowers bodyInstanser.count. Otherwise it spawns obj as the new
 * bodyInstanser.freshBody and sets changeIcon.
 */
using UnityEngine;
using System.Collections;

public class verificationZone : MonoBehaviour {
    public Transform obj;
    public Transform crest;
    private bool dest;
    [System.NonSerialized]
    public static Material instMat;
    void OnTriggerEnter(Collider other)
    {

        dest = true;

    }

	// Use this for initialization
	IEnumerator Main () 
	{
        if (dest)
        {
            // The marker keeps the zone's x and y but uses a z of -5. In both branches the zone
            // destroys itself one frame after spawning.
            Transform warning = (Transform)Instantiate(crest, new Vector3(transform.position.x, transform.position.y, -5), transform.rotation);
            warning.gameObject.SetActive(true);
            Debug.Log(warning.gameObject.activeInHierarchy);
            bodyInstanser.count--;
            yield return null;
            Destroy(gameObject);
        } 
        else
        {
            bodyInstanser.freshBody = (Transform)Instantiate(obj, transform.localPosition, transform.localRotation);
            bodyInstanser.changeIcon = true;
            (bodyInstanser.freshBody).gameObject.SetActive(true);
            yield return null;
            Destroy(gameObject);
        }

	}
}
