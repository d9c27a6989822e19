using System;

/// <summary>
/// Serializable enum whose two members match PatrolBehaviorState's names and numbers.
/// </summary>
[Serializable]
public enum PatrolBehaviorState1
{
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}
