using System;

/// <summary>
/// Serializable enum of three resolution levels, numbered zero through two.
/// </summary>
[Serializable]
public enum SunShaftsResolution
{
	Low = 0,
	Normal = 1,
	High = 2,
}
