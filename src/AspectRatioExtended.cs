/*
 * Serializable enum of three values; NAN is zero, the default.
 */
using System;

[Serializable]
public enum AspectRatioExtended
{
	NAN = 0,
	iPhone = 1,
	iPad = 2,
}
