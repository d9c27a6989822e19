using UnityEngine;

/// <summary>
/// The pickups the player has made: level 2 bombs and level 3 turret guns, which GameController
/// reads.
/// </summary>
[System.Serializable]
public class PlayerPickUp : MonoBehaviour
{
    public static bool Bomb_Bool1;
    public static bool Bomb_Bool2;
    public static bool Bomb_Bool3;
    public static bool Bomb_Bool4;

    public static bool Gun1;
    public static bool Gun2;
    public static bool Gun3;
    public static bool Gun4;
}
