/*
 * Serializable enum with two firing kinds, numbered zero and one.
 */
using System;

[Serializable]
public enum FireType
{
	RAYCAST = 0,
	PHYSIC_PROJECTILE = 1,
}
