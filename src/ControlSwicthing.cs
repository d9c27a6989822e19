/*
 * Chooses the input scheme once at startup: outside the Windows editor the two touch scripts are
 * enabled and the PC control script is disabled, and inside the Windows editor it is the reverse.
 */
using UnityEngine;

[System.Serializable]
public class ControlSwicthing : MonoBehaviour
{

    public JoystickTouchJS TouchScript1;
    public PlayerJS TouchScript2;
    public PCRelativeControl PcScript;

    // Use this for initialization
    public void Start()
    {
        // Any platform other than the Windows editor, including other editors, takes the touch
        // branch.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            TouchScript1.enabled = true;
            TouchScript2.enabled = true;

            PcScript.enabled = false;
        }
        else
        {
            TouchScript1.enabled = false;
            TouchScript2.enabled = false;

            PcScript.enabled = true;

        }
    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void Main()
    {
    }
}
