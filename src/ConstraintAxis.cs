/*
 * Serializable enum naming the three axes X, Y, Z as 0–2.
 */
using System;

[Serializable]
public enum ConstraintAxis
{
	X = 0,
	Y = 1,
	Z = 2,
}
