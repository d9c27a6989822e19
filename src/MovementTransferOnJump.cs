/*
 * Serializable enum of four transfer options; None is zero, the default.
 */
using System;

[Serializable]
public enum MovementTransferOnJump
{
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
