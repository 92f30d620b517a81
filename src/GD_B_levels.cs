using System;

/// <summary>
/// One placed block in the editor's block lists.
/// </summary>
[Serializable]
public class GD_B_levels
{
    public BlockProperties myBlockProps;
}
