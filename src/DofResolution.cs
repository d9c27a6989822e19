/*
 * Serializable enum numbered 2 to 4; zero and one are unnamed.
 */
using System;

[Serializable]
public enum DofResolution
{
	High = 2,
	Medium = 3,
	Low = 4,
}
