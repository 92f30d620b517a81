/*
 * Start launches the Remove coroutine, which waits time seconds of scaled game time and then ends.
 */
using System.Collections;
using UnityEngine;

public class RemoveAfterAWhile : MonoBehaviour
{
	public void Start()
	{
		base.StartCoroutine(this.Remove());
	}

	public IEnumerator Remove()
	{
		yield return new WaitForSeconds(this.time);
	}

	public float time;
}
