using UnityEngine;

/// <summary>
/// Turns a level 3 turret; GameController disables it once its gun is picked up.
/// </summary>
[System.Serializable]
public class spinningTurret : MonoBehaviour
{
}
