using System.Collections;
using UnityEngine;

/// <summary>
/// After Delay seconds it starts the object's Animator and then removes itself.
/// </summary>
public class AnimateThenDestroy : MonoBehaviour
{
	public float Delay;

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(Delay);
		Animator animator = GetComponent<Animator>();
		if (animator)
		{
			animator.enabled = true;
		}
		Destroy(this);
	}
}
