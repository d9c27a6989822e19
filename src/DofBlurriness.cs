/*
 * Serializable enum with gapped values 1, 2, 4; three is unnamed.
 */
using System;

[Serializable]
public enum DofBlurriness
{
	Low = 1,
	High = 2,
	VeryHigh = 4,
}
