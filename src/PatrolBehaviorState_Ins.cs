using System;

/// <summary>
/// Serializable enum whose two members match PatrolBehaviorState's names and numbers.
/// </summary>
[Serializable]
public enum PatrolBehaviorState_Ins
{
	MovingToNextPatrolPoint = 0,
	WaitingForNextMove = 1,
}
