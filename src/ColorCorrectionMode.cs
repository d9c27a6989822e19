/*
 * Serializable enum with two modes: Simple (0) and Advanced (1).
 */
using System;

[Serializable]
public enum ColorCorrectionMode
{
	Simple = 0,
	Advanced = 1,
}
