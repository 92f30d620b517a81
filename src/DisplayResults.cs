using System;

/// <summary>
/// Which results screen a finished race shows: how it was played and in which kind of level.
/// </summary>
[Serializable]
public struct DisplayResults
{
	public MultiplayType multiplayType;

	public LevelType levelMode;
}
