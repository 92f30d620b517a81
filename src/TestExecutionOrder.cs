/*
 * Pauses the editor shortly after two such objects collide. Only the object with the lower
 * iterator starts the pause, although both log their names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestExecutionOrder : MonoBehaviour
{
    public int iterator;

    public void FixedUpdate()
    {
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponent<TestExecutionOrder>() == null) return;

        if (collision.gameObject.GetComponent<TestExecutionOrder>().iterator > iterator) StartCoroutine(FireLateFixedUpdateEvent());

        Debug.Log(name);
    }

    public IEnumerator FireLateFixedUpdateEvent()
    {
        // Waits until the summed fixed steps reach 0.008. With a step of 0.005, that is two waits:
        // 0 → 0.005 → 0.010.
        for (float x = 0; x < 0.008f; x += Time.fixedDeltaTime)
            yield return new WaitForFixedUpdate();

        Debug.Break();

        yield break;
    }
}
