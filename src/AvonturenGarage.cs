using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Plain holder of inspector-assigned references; nothing here checks that the lists are filled or
/// match in count.
/// </summary>
public class AvonturenGarage : MonoBehaviour
{
    public AvonturenKaartScript koning;
    public TextMeshPro colorText;
    public TextMeshPro soapboxPageText;
    public TextMeshPro hatPageText;

    public List<Transform> soapboxBoxes;
    public List<Transform> hatBoxes;
    
    public List<MeshRenderer> backgrounds;
    
    public Material highLighted;
    public Material notHighLighted;

    public List<SetupModelCar> tinyModelCars;

    public List<Transform> hatContainers;
    public List<GameObject> hatModels;
}
