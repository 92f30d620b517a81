/// <summary>
/// Codes of the race events sent to the other players.
/// </summary>
public enum NetworkEvent : byte
{
	SwitchMap,
	SetPosition,
	FinishedRaceEvent,
	ReportTrigger
}
