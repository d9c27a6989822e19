/*
 * Serializable enum with two modes: Thin (0) and Thick (1).
 */
using System;

[Serializable]
public enum EdgeDetectMode
{
	Thin = 0,
	Thick = 1,
}
