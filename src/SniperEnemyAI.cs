using UnityEngine;

/// <summary>
/// A sniper enemy. GameController draws blood while its flag is set and clears it with the
/// others.
/// </summary>
[System.Serializable]
public class SniperEnemyAI : MonoBehaviour
{
    /// <summary>Set while the player is hit; GameController draws blood over the screen.
    /// </summary>
    public static bool isDrawBloodTexture;
}
