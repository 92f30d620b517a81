/*
 * Every maxFaceTime seconds this shows a random mesh from faces, then returns to defaultFace once
 * maxTalkTime has passed. faces needs at least one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TalkingFace : MonoBehaviour
{
    public float ticker;
    public float ticker2;
    public float maxFaceTime = 0.5f;
    public float maxTalkTime = 0.12f;
    public List<Mesh> faces;
    public Mesh defaultFace;

    public MeshFilter faceFilter;

    // Update is called once per frame
    void Update()
    {
        if (ticker > maxFaceTime)
        {
            ticker = 0;
            // Starting ticker2 below zero delays the default face by maxTalkTime, 0.12 s by
            // default.
            ticker2 = -maxTalkTime;
            faceFilter.mesh = faces[UnityEngine.Random.Range(0, faces.Count)];
        }
        else
        {
            if (ticker2 > 0)
            {
                faceFilter.mesh = defaultFace;
            }

            ticker += Time.deltaTime;
            ticker2 += Time.deltaTime;
        }
    }
}
