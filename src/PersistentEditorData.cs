/// <summary>
/// Editor state that outlives the editor scene.
/// </summary>
public static class PersistentEditorData
{
	public static bool isPausedFromBlocksBeingKilled;
}
