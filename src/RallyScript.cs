/*
 * Two seconds after the player enters this trigger, plays MovingObj's "Moving" clip at 0.4 speed.
 */
using UnityEngine;

public class RallyScript : MonoBehaviour
{
    public GameObject MovingObj;
    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag=="Player")
        {
            // Every player entry schedules another call.
            Invoke("AnimationOn",2f);
        }
    }
    void AnimationOn()
    {
        MovingObj.GetComponent<Animation>().Play("Moving");
        MovingObj.GetComponent<Animation>()["Moving"].speed=0.4f;
    }
}
