using UnityEngine;

public class GoalScript : MonoBehaviour
{
    bool OneCollider=true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

      private void OnTriggerEnter(Collider other)
   {
       // OneCollider stops a ball that re-enters the goal from setting success more than once.
       if(other.gameObject.tag=="Football"&&OneCollider==true)
       {
           OneCollider=false;
          print("Game Success");
          StaticVariables.GameSuccess = true;
       }
   }
}
