/*
 * Serializable enum of five members: None plus four corner placements.
 */
using System;

[Serializable]
public enum Alignment
{
	None = 0,
	LeftTop = 1,
	RightTop = 2,
	LeftBot = 3,
	RightBot = 4,
}
