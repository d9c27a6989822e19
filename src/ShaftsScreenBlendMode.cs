using System;

/// <summary>
/// Serializable enum with two blend choices: Screen (0), Add (1).
/// </summary>
[Serializable]
public enum ShaftsScreenBlendMode
{
	Screen = 0,
	Add = 1,
}
