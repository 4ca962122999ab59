using UnityEngine;

public class RayCastingProblem : MonoBehaviour
{
    public Transform eventPoint;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Down is taken in eventPoint's local space, so the ray tilts with the object.
        Vector3 direction = eventPoint.TransformDirection(Vector3.down);
        Debug.DrawRay(eventPoint.position,direction,Color.blue);
        RaycastHit hit;

        // The ray reaches only one unit, matching the debug line drawn above, which has unit
        // length as well.
        if (Physics.Raycast(eventPoint.position, direction, out hit, 1f))
        {
            if(hit.collider.tag == "Stick")
            {
                print("Come");
            }
            else
            {
                 print("Come 2");
            }

        }
    }
}
