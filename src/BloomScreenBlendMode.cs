/*
 * Serializable enum with two blend choices: Screen (0), Add (1).
 */
using System;

[Serializable]
public enum BloomScreenBlendMode
{
	Screen = 0,
	Add = 1,
}
