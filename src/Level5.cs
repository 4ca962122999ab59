using UnityEngine;

public class Level5 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Level function activating the child at the SubObj index
    /// </summary>
    public void FifthLevel()
    {
        // The child index comes from SubObj, which is zero after ResetVariables. An index past the
        // child count throws.
        gameObject.transform.GetChild(StaticVariablesN.SubObj).gameObject.SetActive(true);
    }
}
