using UnityEngine;

/// <summary>
/// The player's drive: moves the dog by the joystick's axes at playerSpeed, which the race sets per
/// level and cuts at hurdles.
/// </summary>
public class PlayerJoyStick : MonoBehaviour
{
    public float playerSpeed;

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position + new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * playerSpeed * Time.deltaTime;
    }
}
