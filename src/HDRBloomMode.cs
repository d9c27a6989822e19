/*
 * Serializable enum of three settings; Auto is zero, the default.
 */
using System;

[Serializable]
public enum HDRBloomMode
{
	Auto = 0,
	On = 1,
	Off = 2,
}
