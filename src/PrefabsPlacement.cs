/*
 * Spawns NoofCarrots copies of the Carrot prefab at random, distinct slots taken from
 * ElementPositions. The dictionary marks each slot index as free (true) or taken (false).
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabsPlacement : MonoBehaviour
{
    public GameObject Carrot;
    public Dictionary<int,bool> FreePositionDictionary = new Dictionary<int,bool>();
    public int NoofCarrots; 
    public Transform[] ElementPositions;
    int PositionIndex;
    // Start is called before the first frame update
    void Start()
    {
        for (int i=0; i < ElementPositions.Length; i++)
        {
            FreePositionDictionary.Add(i,true);
        }
        // Capping at ElementPositions.Length keeps a free slot available on every pass, so the
        // retry loop below always ends. For example, 5 slots and NoofCarrots 8 gives 5 carrots.
        for (int i=0; i<NoofCarrots && i<ElementPositions.Length; i++)
        {
            PositionIndex = Random.Range(0, ElementPositions.Length);
            while (!FreePositionDictionary[PositionIndex])
            {
                // The dictionary Count equals ElementPositions.Length here, so the range is the
                // same.
                PositionIndex = Random.Range(0, FreePositionDictionary.Count);
            }
            FreePositionDictionary[PositionIndex] = false;
        
            Instantiate(Carrot, ElementPositions[PositionIndex].position, ElementPositions[PositionIndex].rotation);
        }
    }
}
