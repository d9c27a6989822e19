using System;

/// <summary>
/// Serializable enum of three scale options; NAN is zero, the default.
/// </summary>
[Serializable]
public enum ScaleModeExtended
{
	NAN = 0,
	ScaleToFit = 1,
	ScaleToFill = 2,
}
