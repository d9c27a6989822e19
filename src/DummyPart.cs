/*
 * Serializable enum of fourteen body-part labels numbered 0–13, with OTHER at 12 before HEART.
 */
using System;

[Serializable]
public enum DummyPart
{
	HEAD = 0,
	NECK = 1,
	FACE = 2,
	CHEST = 3,
	STOMACH = 4,
	LOWER_STOMACH = 5,
	LEFT_HAND = 6,
	LEFT_FOREARM = 7,
	LEFT_ARM = 8,
	RIGHT_HAND = 9,
	RIGHT_FOREARM = 10,
	RIGHT_ARM = 11,
	OTHER = 12,
	HEART = 13,
}
