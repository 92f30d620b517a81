/// <summary>
/// Connection kinds as plain ordinal values: Any is zero, NotSpecified seven.
/// </summary>
public enum ConnectionTypeEnum
{
	Any,
	Logic_Out,
	Logic_In,
	Checkpoint,
	OneWay,
	TwoWayNormal,
	TwoWayReversed,
	NotSpecified
}
