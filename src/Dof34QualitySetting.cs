/*
 * Serializable enum numbered 1 and 2; default zero matches no member.
 */
using System;

[Serializable]
public enum Dof34QualitySetting
{
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}
