using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry in the old save/load browser: the name and icon shown and the path it stands for.
/// </summary>
public class FileButtonProperties : MonoBehaviour
{
	public SkyboxManager skybox;
	public TextMeshProUGUI fileName;
	public Image fileImage;
	public string pathName;
	public bool isFile;
}
