/*
 * Swings this object back and forth between two target rotations, flipping every second. Start
 * begins a loop in which FirstOne and SecondOne each set their own flag, clear the other and
 * schedule each other one second later. Update eases the rotation toward whichever target the
 * current flag selects. The three public switches each pick a pair of targets; if more than one is
 * on, each enabled block runs every frame, in order.
 */
using UnityEngine;

public class ElementMovement : MonoBehaviour
{
    public bool RotatePart,ForwardPart,UpDownRotate;
    bool first,second;
    void Start()
    {
        FirstOne();
    }

    void FirstOne()
    {
        first=true;
        second=false;
        // Together with the Invoke in SecondOne, this keeps a repeating one-second cycle alive for
        // as long as the component exists.
        Invoke("SecondOne",1);
    }

    void SecondOne()
    {
        second=true;
        first=false;
        Invoke("FirstOne",1);
    }

    // Update is called once per frame
    void Update()
    {
        if(RotatePart)
        {   
            // Passing Time.deltaTime as the Slerp fraction covers that share of the remaining
            // angle each frame. At a steady 60 fps that is about 1.7% per frame, so about 63% of
            // the way after one second, before the target switches.
            if(first==true)
            gameObject.transform.rotation=Quaternion.Slerp(gameObject.transform.rotation,Quaternion.Euler(0,90,-30),Time.deltaTime);
            if(second==true)
            gameObject.transform.rotation=Quaternion.Slerp(gameObject.transform.rotation,Quaternion.Euler(0,90,30),Time.deltaTime);
        }
        if(ForwardPart)
        {
            if(first==true)
            gameObject.transform.rotation=Quaternion.Slerp(gameObject.transform.rotation,Quaternion.Euler(0,90,45),Time.deltaTime);
            if(second==true)
            gameObject.transform.rotation=Quaternion.Slerp(gameObject.transform.rotation,Quaternion.Euler(0,90,-45),Time.deltaTime);
        }
        if(UpDownRotate)
        {
            if(first==true)
            gameObject.transform.rotation=Quaternion.Slerp(gameObject.transform.rotation,Quaternion.Euler(278,90,-90),Time.deltaTime);
            if(second==true)
            gameObject.transform.rotation=Quaternion.Slerp(gameObject.transform.rotation,Quaternion.Euler(278,-92,92),Time.deltaTime);
        }
    }
}
