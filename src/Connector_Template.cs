using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A connector of a connector template block: a link made to it is kept by that block edit.
/// </summary>
public class Connector_Template : Connector_Base
{
	[Header("Components")]
	public BlockEdit_v18_ConnectorTemplate blockedit;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Connect(Connector_Base origin)
	{
		blockedit.Connect(origin, localConnectorID);
	}
}
