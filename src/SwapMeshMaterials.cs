/*
 * Flips a mesh between two material sets every interval seconds and switches two optional objects
 * on and off with them. isA records which set is applied, and both setters use it to skip a repeat
 * call.
 */
using System;
using UnityEngine;

public class SwapMeshMaterials : MonoBehaviour
{
    public MeshRenderer mesh;

    public Material[] materials_A;
    public Material[] materials_B;

    public GameObject optional_GameObject_A;
    public GameObject optional_GameObject_B;

    public float interval = 0.5f;
    public float timer;

    public bool isA;

    public bool randomStart;

    // Start is called before the first frame update
    void Start()
    {
        if (randomStart)
        {
            // The int overload excludes its maximum, so this yields 0 or 1 with even odds. Since
            // isA starts false, choosing B leaves the mesh as it was.
            int random = UnityEngine.Random.Range(0, 2);

            if (random == 1)
            {
                SetToA();
            }
            else
            {
                SetToB();
            }
        }
    }

    public void SetToA()
    {
        if (isA)
        {
            return;
        }

        isA = true;

        if (optional_GameObject_A)
        {
            optional_GameObject_A.SetActive(true);
        }

        if (optional_GameObject_B)
        {
            optional_GameObject_B.SetActive(false);
        }

        mesh.materials = materials_A;
    }

    public void SetToB()
    {
        if (!isA)
        {
            return;
        }

        isA = false;

        if (optional_GameObject_A)
        {
            optional_GameObject_A.SetActive(false);
        }

        if (optional_GameObject_B)
        {
            optional_GameObject_B.SetActive(true);
        }

        mesh.materials = materials_B;

    }

    // Update is called once per frame
    void Update()
    {
        if (timer < interval)
        {
            timer += Time.deltaTime;
        }
        else
        {
            // The frame that flips adds no time. With interval 0.5 and 0.25 s frames, the timer
            // reaches 0.5 on the second frame and flips on the third.
            timer = 0;

            if (isA)
            {
                SetToB();
            }
            else
            {
                SetToA();
            }
        }
    }
}
