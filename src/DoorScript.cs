using UnityEngine;

public class DoorScript : MonoBehaviour
{

    public GameObject[] Doors;
    int i;
    // Start is called before the first frame update
    void Start()
    {
        // Random.Range with ints excludes the upper bound, so the index is always valid; an empty
        // Doors array makes this throw.
        i=Random.Range(0,Doors.Length);
        Doors[i].SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
