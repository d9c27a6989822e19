using UnityEngine;

/// <summary>
/// Walking patrol of an enemy; EnemyActivation1 and EnemyPatrolSwitcher switch it on and off.
/// </summary>
[System.Serializable]
public class PatrolJavaScript : MonoBehaviour
{
}
