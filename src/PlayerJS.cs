/*
 * Moves the player from touch-joystick input. The JoystickTouchJS cached in Start supplies turning
 * from its right horizontal axis and walking from its left axes, and a CharacterController applies
 * the result with gravity. Nothing moves while GameController reports a pause or player health
 * below zero.
 */
using UnityEngine;

[System.Serializable]
public class PlayerJS : MonoBehaviour
{
    public GameObject joystick;
    private JoystickTouchJS joystickTouch;
    public float speed = 2f;
    public float gravity = 20f;
    private Vector3 moveDirection = Vector3.zero;

    public void Start()
    {
        // Cached once here because Update reads its inputs every frame, so the joystick object
        // must carry a JoystickTouchJS.
        this.joystickTouch = ((JoystickTouchJS)this.joystick.GetComponent(typeof(JoystickTouchJS)));
    }

    public void Update()
    {
        if (GameController.isPause || !(GameController.playerHealth >= 0))
        {
            return;
        }
        // Turns by rightHorizontalInput degrees about the vertical axis in each active frame.
        transform.Rotate(0f, this.joystickTouch.rightHorizontalInput, 0f);
        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
        if (controller.isGrounded)
        {
            // Horizontal velocity is set only while grounded. In the air the last grounded
            // direction carries on and only y changes.
            this.moveDirection = new Vector3(this.joystickTouch.leftHorizontalInput, 0f, this.joystickTouch.leftVerticalInput);
            // Stick input is built in local space and turned into world space, so pushing forward
            // follows the player's current facing.
            this.moveDirection = transform.TransformDirection(this.moveDirection);
            this.moveDirection *= this.speed;
        }
        // Gravity builds up while airborne: with gravity 20 and a 0.02 s frame, y drops by 0.4 per
        // frame. On the ground the new vector resets y every frame, so only one frame's pull is
        // applied, which keeps the controller pressed onto the ground.
        this.moveDirection.y -= this.gravity * Time.deltaTime;
        // moveDirection is in units per second, so it is scaled by deltaTime into this frame's
        // displacement.
        controller.Move(this.moveDirection * Time.deltaTime);
    }
}
