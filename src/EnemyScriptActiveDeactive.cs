using UnityEngine;

/// <summary>
/// Activation of a StaticEnemyAI; the enemy disables it when it dies.
/// </summary>
[System.Serializable]
public class EnemyScriptActiveDeactive : MonoBehaviour
{
}
