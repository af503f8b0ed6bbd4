/*
 * Modes for carrying movement into a jump, with fixed integer values.
 */
using UnityEngine;

public enum MovementTransferOnJump
{
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3
}
