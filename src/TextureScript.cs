/*
 * Shows or hides a dog object by the chosen dog id and, for odd ids, gives its first child a
 * texture loaded from Resources.
 */
using DG.Tweening;
using UnityEngine;

public class TextureScript : MonoBehaviour
{
    public GameObject Dogs;
   
    private void Awake()
    {
        // Ids 1, 3, 5 and 7 show the object and ids 2, 4, 6 and 8 hide it; any other id keeps its
        // scene state.
        if (StaticVariables.DogId == 1 || StaticVariables.DogId == 3 ||StaticVariables.DogId == 5 || StaticVariables.DogId == 7)
        {
            Dogs.SetActive(true);
        }
        if (StaticVariables.DogId == 2 || StaticVariables.DogId == 4 || StaticVariables.DogId == 6 || StaticVariables.DogId == 8)
        {
            Dogs.SetActive(false);
        }

        // Every id reads this child, so Dogs needs at least one child even when hidden.
        GameObject Dog = Dogs.transform.GetChild(0).gameObject; 

        if (StaticVariables.DogId == 1)
        {
            Dog.transform.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("DogTexture1");
        }

        if (StaticVariables.DogId == 3)
        {
            // Odd id n loads DogTexture (n+1)/2, so id 3 gives DogTexture2.
            Dog.transform.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("DogTexture2");
        }

        if (StaticVariables.DogId == 5)
        {
            Dog.transform.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("DogTexture3");
        }

        if (StaticVariables.DogId == 7)
        {
            Dog.transform.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture>("DogTexture4");
        }
    }
}
