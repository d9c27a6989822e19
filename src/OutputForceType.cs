using System;

/// <summary>
/// Serializable enum of three curve kinds, numbered zero through two.
/// </summary>
[Serializable]
public enum OutputForceType
{
	Linear = 0,
	Cubic = 1,
	Exponential = 2,
}
