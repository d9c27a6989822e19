/*
 * Serializable enum numbered 1 to 3, so default zero names nothing.
 */
using System;

[Serializable]
public enum BokehDestination
{
	Background = 1,
	Foreground = 2,
	BackgroundAndForeground = 3,
}
