/*
 * Keeps a single scene-wide instance that exposes a list of SkyboxV17Object prefabs and a skybox
 * materials asset. Each instance registers itself in Awake through the Instance setter.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkyboxV17Prefabs : MonoBehaviour
{
    public List<SkyboxV17Object> skyboxObjects;
    public SkyboxMaterialsScriptableObject materials;

    public static SkyboxV17Prefabs aan;
    public static SkyboxV17Prefabs Instance
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            if (aan != null)
            {
                return aan;
            }
            else
            {
                // we should never get here
                return null;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            // Unity's == treats a destroyed object as null, so a later instance can register once
            // the first one is gone. Otherwise the newcomer's component is destroyed.
            if (aan != null && aan != value)
            {
                Destroy(value);
            }
            else
            {
                aan = value;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        Instance = this;
    }
}
