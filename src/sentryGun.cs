using UnityEngine;

/// <summary>
/// A level 3 turret. GameController disables it once its gun is picked up, and clears its
/// blood flag with the others.
/// </summary>
[System.Serializable]
public class sentryGun : MonoBehaviour
{
    /// <summary>Set while the player is hit; GameController draws blood over the screen.
    /// </summary>
    public static bool isDrawBloodTexture;
}
