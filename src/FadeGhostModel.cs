using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//Fades the model when its close to the player
public class FadeGhostModel : MonoBehaviour
{
    public PlayerManager manager;
    public NetworkedZeepkistGhost ghost;

    [Header("Transforms to Fade")]
    public List<Transform> fadeTheseTransforms; //Transforms that got found by searching for renderers

    /// <summary>
    /// Only its shader is used; every faded material is switched to this shader.
    /// </summary>
    public Material fadeThisMaterial; //Material to be faded

    [Header("Material stuff")]
    public List<Renderer> modelRenderers; //renderers per body part, per player
    public List<Material[]> modelMaterials; //Default materials of the Zeepers

    public float playerDist;
    public float scaledPlayerDist;
    public float playerVelocity;

    public float fadeAmount;

    public Material localMaterial;
    public Material[] newMaterials;

    public int removeThis;

    public float r;
    public float g;
    public float b;

    public void Awake()
    {
        DoSetup();
    }

    /// <summary>
    /// Collects all renderers under the ghost model, but marks for fading only face, torso, arms,
    /// legs, feet and Hat plus children found below them. Must run before Update reads
    /// fadeTheseTransforms.
    /// </summary>
    public void DoSetup()
    {
        modelRenderers = new List<Renderer>();
        fadeTheseTransforms = new List<Transform>();

        Renderer[] renderers = ghost.model.GetComponentsInChildren<Renderer>();

        foreach (Renderer moreRenderers in renderers)
        {
            modelRenderers.Add(moreRenderers);

            //Check if we should actually fade it
            if (moreRenderers.transform.name == "face" || moreRenderers.transform.name == "torso" || moreRenderers.transform.name == "arms" || moreRenderers.transform.name == "legs" || moreRenderers.transform.name == "feet" || moreRenderers.transform.name == "Hat")
            {
                AddRenderersRecurring(moreRenderers.transform); //Add any child transforms
                fadeTheseTransforms.Add(moreRenderers.transform);
            }
        }
    }

    /// <summary>
    /// Adds a child only when start itself has a body-part name; recursion visits every child, so
    /// deeper levels are added only beneath another body-part name.
    /// </summary>
    public void AddRenderersRecurring(Transform start)
    {
        if (start.childCount == 0) //Done if no child object
        {
            return;
        }

        for (int i = 0; i < start.childCount; i++)
        {
            if (start.transform.name == "face" || start.transform.name == "torso" || start.transform.name == "arms" || start.transform.name == "legs" || start.transform.name == "feet" || start.transform.name == "Hat")
            {
                fadeTheseTransforms.Add(start.GetChild(i));
            }

            //Recurr
            AddRenderersRecurring(start.GetChild(i));
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha = 1 - (8.5 / distance - playerVelocity), floored at 0.15. E.g. 12 units at zero
        // velocity: 8.5 / 12 ≈ 0.71, alpha ≈ 0.29; at 10 units or closer, alpha stays 0.15.
        playerDist = Vector3.Distance(ghost.transform.position, manager.transform.position); //Distance between this zeepkist (ghost or self) and the local player
        scaledPlayerDist = 8.5f / playerDist; //Scaled based on distance. 

        fadeAmount = scaledPlayerDist - playerVelocity;

        fadeAmount = 1 - fadeAmount;

        // Beyond 17 units the scaled value is 0.5 or less, and materials are set back to full
        // alpha.
        if (scaledPlayerDist <= 0.5f)
        {
            fadeAmount = 1f;
        }

        if (fadeAmount < 0.15f)
        {
            fadeAmount = 0.15f;
        }

        removeThis = -1;

        // Destroyed transforms compare equal to null in Unity. They are skipped here and removed
        // after the loop, because removing during foreach would throw.
        foreach (Transform item in fadeTheseTransforms)
        {
            if (item == null)
            {
                removeThis = Mathf.Max(removeThis, fadeTheseTransforms.IndexOf(item));
                continue;
            }

            if (item.GetComponent<Renderer>() == null)
            {
                continue;
            }

            //All transparent stuff that isn't that gravity helper lol
            if (item.GetComponent<Renderer>().material.shader != fadeThisMaterial.shader && (item.name == "face" || item.name == "torso" || item.name == "arms" || item.name == "legs" || item.name == "feet" || item.name == "Hat"))
            {
                // Runs once per body-part renderer: after the shader becomes fadeThisMaterial's,
                // the check fails on later frames.
                localMaterial = item.GetComponent<Renderer>().material;

                newMaterials = item.GetComponent<Renderer>().materials;

                for (int i = 0; i < item.GetComponent<Renderer>().materials.Length; i++)
                {
                    newMaterials[i].shader = fadeThisMaterial.shader;
                }

                item.GetComponent<Renderer>().materials = newMaterials;
            }

            // Multi-material renderers get every slot set to the first material's colour with the
            // new alpha. Renderer.material and materials hand out per-renderer instances, so
            // shared assets are not altered.
            if (item.GetComponent<Renderer>().materials.Length > 1)
            {
                for (int i = 0; i < item.GetComponent<Renderer>().materials.Length; i++)
                {
                    item.GetComponent<Renderer>().materials[i].color = new Color(item.GetComponent<Renderer>().material.color.r, item.GetComponent<Renderer>().material.color.g, item.GetComponent<Renderer>().material.color.b, fadeAmount);
                }
            }
            else
            {
                item.GetComponent<Renderer>().material.color = new Color(item.GetComponent<Renderer>().material.color.r, item.GetComponent<Renderer>().material.color.g, item.GetComponent<Renderer>().material.color.b, fadeAmount);
            }


        }

        if (removeThis != -1)
        {
            fadeTheseTransforms.RemoveAll(t => t == null);
            removeThis = -1;
        }
    }
}
