using UnityEngine;

/// <summary>
/// The on-screen joystick. Its inputs, from -1 to 1, are what PlayerJS reads to move and turn
/// the player. A plain stand-in: no touch screen is read here, so the host sets the inputs.
/// </summary>
[System.Serializable]
public class JoystickTouchJS : MonoBehaviour
{
    /// <summary>Left stick, sideways.
    /// </summary>
    public float leftHorizontalInput;

    /// <summary>Left stick, forward and back.
    /// </summary>
    public float leftVerticalInput;

    /// <summary>Right stick, sideways: turns the player.
    /// </summary>
    public float rightHorizontalInput;
}
