/*
 * Serializable enum of three fire modes numbered zero through two.
 */
using System;

[Serializable]
public enum FireMode
{
	SEMI_AUTO = 0,
	FULL_AUTO = 1,
	BURST = 2,
}
