/*
 * Each LateUpdate sets this object's x and y scale to the target's scale plus the offset, divided
 * by the target's scale; target x 2 with xCount 1 gives 1.5.
 */
using UnityEngine;

public class translater : MonoBehaviour
{public Transform target;

    public float xCount;
    public float yCount;
    public float zCount;
    public float yPos;
    // Update is called once per frame
    public void  LateUpdate()
    {
var xScale = (target.localScale.x+ xCount) / target.localScale.x;
Vector3 tempScale = transform.localScale; tempScale.x = xScale;  transform.localScale = tempScale;

var yScale = (target.localScale.y+ yCount) / target.localScale.y;
tempScale = transform.localScale; tempScale.y = yScale;  transform.localScale = tempScale;
    }
}
