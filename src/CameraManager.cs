using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one camera point at a time; OpenNextPoint moves on to the next one, wrapping after the
/// last.
/// </summary>
public class CameraManager : MonoBehaviour
{
	public static CameraManager instance;

	public List<GameObject> points;

	public int currentPoint;

	public void Awake()
	{
		CameraManager.instance = this;
	}

	public void OpenNextPoint()
	{
		this.currentPoint = (this.currentPoint + 1) % this.points.Count;
		for (int i = 0; i < this.points.Count; i++)
		{
			this.points[i].SetActive(i == this.currentPoint);
		}
	}
}
