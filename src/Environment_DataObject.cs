/*
 * Holds the skybox and ground indices of an environment, a fog override and skybox override data.
 */
using Newtonsoft.Json;
using UnityEngine;

public class Environment_DataObject
{
    public int skybox;
    public int groundMat;
    public bool overrideFog_b;
    public float overrideFog_f;
    public SkyboxCreator_DataObject skyboxOverride;
}
