/*
 * Turns on-screen button presses into driving input in StaticVariables. Press and release handlers
 * set Speed, LeftRight and IsReversing, and Update writes Speed = 1 and IsReversing = true every
 * frame their flags stay set.
 */
using UnityEngine;

public class TruckControls : MonoBehaviour
{
    public bool speed;
    public bool ReverseBool;
    public bool leftbool;
    public bool Rightbool;
    public bool brakebool;
    private GameObject PlayerCar;
    public GameObject Cars;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void OnButtonDownPressed()
    {
        StaticVariables.Speed = 1;
        speed = true;
    }
    public void OnUpPressed()
    {
        speed = false;
        StaticVariables.Speed = 0;

    }
    public void OnLeftButtonDownPressed()
    {
        leftbool = true;
        StaticVariables.LeftRight = -1;
    }
    public void OnLeftUpPressed()
    {
        StaticVariables.LeftRight = 0;
    }

    public void OnRightButtonDownPressed()
    {
        Rightbool = true;
        StaticVariables.LeftRight = 1;
    }
    public void OnRightUpPressed()
    {
        StaticVariables.LeftRight = 0;
    }
    public void OnBrakeButtonDownPressed()
    {
        Debug.Log("BackPressed");
        // IsReversing becomes true in the next Update, while releasing clears it at once.
        ReverseBool = true;
    }
    public void OnBrakeUpPressed()
    {
        ReverseBool = false;
        StaticVariables.IsReversing = false;
    }

    private void OnDisable()
    {
        Debug.Log("inside ondisable method");
        // Sets Speed to 0 on disable, so a held button does not leave it at 1.
        OnUpPressed();

    }
    // Update is called once per frame
    void Update()
    {
        if (speed == true)
        {
            StaticVariables.Speed = 1;
        }
       
        if(ReverseBool == true)
        {
            StaticVariables.IsReversing = true;
        }
    }
}
