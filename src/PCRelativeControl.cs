using UnityEngine;

/// <summary>
/// Desktop controls; ControlSwicthing enables it in the Windows editor only.
/// </summary>
[System.Serializable]
public class PCRelativeControl : MonoBehaviour
{
}
