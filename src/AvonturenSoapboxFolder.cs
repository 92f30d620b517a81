using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Folder of soapboxes on the adventure map, with subfolders of its own.
/// </summary>
public class AvonturenSoapboxFolder : MonoBehaviour
{
    public List<CosmeticItemBase> soapboxes;
    public List<AvonturenSoapboxSubfolder> subfolders;
}
