/*
 * Four seconds after the player enters this trigger, lets this object's Rigidbody fall by turning
 * off kinematic mode and turning on gravity.
 */
using UnityEngine;

public class WallPlatesScript : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag=="Player")
        {
            Invoke("NowKinmaticOn",4f);
        }
    }
    void NowKinmaticOn()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic=false;
         gameObject.GetComponent<Rigidbody>().useGravity=true;
    }
}
