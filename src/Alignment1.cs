/*
 * Serializable enum whose five members match Alignment's names and numbers.
 */
using System;

[Serializable]
public enum Alignment1
{
	None = 0,
	LeftTop = 1,
	RightTop = 2,
	LeftBot = 3,
	RightBot = 4,
}
