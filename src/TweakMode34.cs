using System;

/// <summary>
/// Serializable enum with two modes: Basic (0) and Complex (1).
/// </summary>
[Serializable]
public enum TweakMode34
{
	Basic = 0,
	Complex = 1,
}
