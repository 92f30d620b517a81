/*
 * Holds a base face material and the cosmetic wardrobe.
 */
using UnityEngine;

public class ObjectsList : MonoBehaviour
{
    public Material baseFace;
    public CosmeticWardrobe wardrobe;
}
