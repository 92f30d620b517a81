using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Subfolder of soapboxes inside an AvonturenSoapboxFolder.
/// </summary>
public class AvonturenSoapboxSubfolder : MonoBehaviour
{
    public List<CosmeticItemBase> soapboxes;
}
