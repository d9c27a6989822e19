using System;

/// <summary>
/// Serializable enum of four states: two steady, two in transition.
/// </summary>
[Serializable]
public enum ObjectState
{
	ENABLED = 0,
	DISABLED = 1,
	ENABLING = 2,
	DISABLING = 3,
}
