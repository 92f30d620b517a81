/*
 * A component holding a list of meshes for localized word models.
 */
using UnityEngine;
using System.Collections.Generic;

public class Localization_WordList_Models : MonoBehaviour
{
    public List<Mesh> words;
}
