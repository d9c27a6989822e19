/*
 * Serializable enum of two behaviour kinds, numbered zero and one.
 */
using System;

[Serializable]
public enum CutsceneBehaviourType
{
	PLAY_ANIM = 0,
	SET_POSITION = 1,
}
