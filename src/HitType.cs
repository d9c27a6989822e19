/*
 * Serializable enum of six surface kinds; GENERIC is the last, 5.
 */
using System;

[Serializable]
public enum HitType
{
	CONCRETE = 0,
	WOOD = 1,
	METAL = 2,
	OLD_METAL = 3,
	GLASS = 4,
	GENERIC = 5,
}
