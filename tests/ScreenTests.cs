/*
 * Checks that SetupScale sets a GUITexture object's local scale from screen size and aspect
 * setting, and that bomb_sound switches its SoundOff object from the "Sound Status" preference.
 */
using UnityEngine;
using Xunit;

/// <summary>Screen scaling and the sound switch.</summary>
public class ScreenTests : Play
{
    static Vector3 Scaled(AspectRatioExtended editor, ScaleModeExtended mode)
    {
        // Starting inactive defers Awake and OnEnable of added components, so SetupScale runs only
        // after activation, once both fields are set.
        var art = Obj("art");
        art.SetActive(false);
        art.AddComponent<GUITexture>();
        var scale = art.AddComponent<SetupScale>();
        scale.aspectRatioTypeInEditorMode = editor;
        scale.scalingMode = mode;
        art.SetActive(true);
        return art.transform.localScale;
    }

    [Fact]
    public void iPhone_art_shrinks_or_widens_on_a_4_3_screen_and_is_left_alone_unset()
    {
        Host.SetScreen(1024, 768);
        // 1024x768 gives 1.333; 0.889 is 1.333/1.5 and 1.125 is 1.5/1.333.
        Assert.Equal(0.889f, Scaled(AspectRatioExtended.iPhone, ScaleModeExtended.ScaleToFit).y, 3);
        Assert.Equal(1.125f, Scaled(AspectRatioExtended.iPhone, ScaleModeExtended.ScaleToFill).x, 3);
        Assert.False(Errors);
        // Errors stays false for the two cases above and turns true only after this NAN case,
        // which leaves the scale at one.
        Assert.Equal(new Vector3(1, 1, 1), Scaled(AspectRatioExtended.NAN, ScaleModeExtended.ScaleToFit));
        Assert.True(Errors);
    }

    [Fact]
    public void Art_is_left_alone_on_a_wider_or_unknown_screen()
    {
        Host.SetScreen(960, 640);
        Assert.Equal(new Vector3(1, 1, 1), Scaled(AspectRatioExtended.iPad, ScaleModeExtended.ScaleToFit));
        Host.SetScreen(1280, 720);
        Assert.Equal(new Vector3(1, 1, 1), Scaled(AspectRatioExtended.iPhone, ScaleModeExtended.ScaleToFill));
    }

    [Fact]
    public void Sound_off_sign_shows_while_sound_is_on()
    {
        // The chained assignment makes sign the same object given to bomb_sound as SoundOff.
        var sign = Add<bomb_sound>(Obj("bomb")).SoundOff = Obj("SoundOff");
        PlayerPrefs.SetString("Sound Status", "True");
        // Frames lets the component react to the new preference before the check.
        Frames();
        Assert.True(sign.activeSelf);
        PlayerPrefs.SetString("Sound Status", "False");
        Frames();
        Assert.False(sign.activeSelf);
    }
}
