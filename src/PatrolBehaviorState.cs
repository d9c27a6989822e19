using System;

/// <summary>
/// Serializable enum of two patrol states, numbered zero and one.
/// </summary>
[Serializable]
public enum PatrolBehaviorState
{
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}
