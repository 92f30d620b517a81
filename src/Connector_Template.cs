using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Its Connect override does nothing. The blockedit field is not read here.
/// </summary>
public class Connector_Template : Connector_Base
{
	[Header("Components")]
	public BlockEdit_v18_ConnectorTemplate blockedit;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Connect(Connector_Base origin)
	{
	}
}
