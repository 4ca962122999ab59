/*
 * Marks the game as won when the player enters this trigger, provided StaticVariables.HurdleCross
 * has reached this point's HurdleCross.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FInishPointScript : MonoBehaviour
{

    public int HurdleCross;
    bool OneCollider=true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player"&&HurdleCross<=StaticVariables.HurdleCross&&OneCollider == true)
        {
            // Cleared first, so later entries cannot set success again.
            OneCollider = false;
            StaticVariables.GameSuccess = true;
        }
    }
}
