using UnityEngine;

/// <summary>
/// Both update hooks and PrePositionSetting have empty bodies, so calls change no state.
/// </summary>
public class RacePositionSystem : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PrePositionSetting()
    {
    }
}
