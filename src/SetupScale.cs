/*
 * Rescales a GUITexture's transform at Awake when the screen's aspect ratio differs from the one
 * chosen for the editor layout. Awake requires aspectRatioTypeInEditorMode to be set, otherwise it
 * logs an error, and skips scaling when scalingMode is NAN. The screen ratio is classed as iPhone
 * (1.5), iPad (4:3) or NAN, and scaling happens only when both classes are known, differ, and the
 * editor ratio is the wider one.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class SetupScale : MonoBehaviour
{
    public AspectRatioExtended aspectRatioTypeInEditorMode = AspectRatioExtended.NAN;
    private AspectRatioExtended aspectRatioTypeInCurrentDevice = AspectRatioExtended.NAN;


    public ScaleModeExtended scalingMode = ScaleModeExtended.ScaleToFit;
    public void Awake()
    {

        if (aspectRatioTypeInEditorMode != AspectRatioExtended.NAN)
        {
            if (scalingMode != ScaleModeExtended.NAN)
                scaleTheTextureWithScreen();
        }
        else
            Debug.LogError("Current Aspect Ratio should be set to use scaling!");

    }

    public bool isAspectRatioSameWithEditor()
    {
        return true;
    }

    public void scaleTheTextureWithScreen()
    {
        float editorAspectRatioValue = 0;
        // Multiplying by 1f forces float division: 960x640 gives exactly 1.5, and 1024x768 gives
        // the same float as 4f / 3f.
        float currentDeviceAspectRatioValue = Screen.width * 1f / Screen.height;

        float localScale_W_H_Ratio = this.transform.localScale.x / this.transform.localScale.y;
        switch (aspectRatioTypeInEditorMode)
        {
            case AspectRatioExtended.iPhone:
                editorAspectRatioValue = 1.5f;
                break;
            case AspectRatioExtended.iPad:
                editorAspectRatioValue = 4.0f / 3.0f;
                break;
            default:
                editorAspectRatioValue = -1;
                break;
        }
        // Exact equality means only those two ratios are recognised; 1920x1080 (about 1.78) maps
        // to NAN and nothing is scaled.
        if (currentDeviceAspectRatioValue == 1.5f)
            aspectRatioTypeInCurrentDevice = AspectRatioExtended.iPhone;
        else if (currentDeviceAspectRatioValue == 4f / 3f)
            aspectRatioTypeInCurrentDevice = AspectRatioExtended.iPad;
        else
            aspectRatioTypeInCurrentDevice = AspectRatioExtended.NAN;
        Debug.Log("Aspect Ratio Type Current Device : " + aspectRatioTypeInCurrentDevice);

        if (aspectRatioTypeInEditorMode != aspectRatioTypeInCurrentDevice && aspectRatioTypeInEditorMode != AspectRatioExtended.NAN && aspectRatioTypeInCurrentDevice != AspectRatioExtended.NAN)
        {
            // With only two known ratios, this handles an iPhone layout on an iPad screen, since
            // 1.5 > 1.333.
            if (editorAspectRatioValue > currentDeviceAspectRatioValue)
            {
                switch (scalingMode)
                {
                    case ScaleModeExtended.ScaleToFit:
                        // Example with localScale (1, 1): ScaleToFit gives y = 1 * 1.333 / (1.5 *
                        // 1) ≈ 0.889, shrinking the height, while ScaleToFill gives x = 1 * 1.5 /
                        // 1.333 = 1.125, widening it.
                        float yScaleValue = this.transform.localScale.x * currentDeviceAspectRatioValue / (editorAspectRatioValue * localScale_W_H_Ratio);
                        this.transform.localScale = new Vector3(this.transform.localScale.x, yScaleValue, this.transform.localScale.z);
                        break;
                    case ScaleModeExtended.ScaleToFill:
                        float xScaleValue = this.transform.localScale.y * (editorAspectRatioValue * localScale_W_H_Ratio) / currentDeviceAspectRatioValue;
                        this.transform.localScale = new Vector3(xScaleValue, this.transform.localScale.y, this.transform.localScale.z);
                        break;
                    case ScaleModeExtended.NAN:
                        break;
                }
            }
        }

    }


    public void Main()
    {
    }
}
