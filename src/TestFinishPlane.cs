/*
 * A test-mode marker that hides itself outside test mode and draws a half-unit line along
 * testHead's forward axis in the editor.
 */
using TMPro;
using UnityEngine;

public class TestFinishPlane : MonoBehaviour
{
	public Transform testHead;

	public void Start()
	{
	}

	public void Update()
	{
		// Once hidden, Update no longer runs, so the marker stays hidden even if test mode turns
		// on later.
		if (!PlayerManager.testMode && base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(false);
		}
	}

	public void OnDrawGizmos()
	{
		Gizmos.color = Color.white;
		if (this.testHead != null)
		{
			Gizmos.DrawLine(this.testHead.position, this.testHead.position + this.testHead.forward * 0.5f);
		}
	}
}
