using System;
using System.Linq;
using TMPro;
using UnityEngine;

public class DisplayPlayerName : MonoBehaviour
{
    public TextMeshPro theDisplayName;

    public NetworkedZeepkistGhost ghost;
    public PlayerManager manager;

    public GameObject kingHat;

    public Vector3 cameraPosition;

    public float normalHeight = 3.3f;
    public float paragliderHeight = -2f;

    public string theName;

    public float ticker;

    private void Awake()
    {
        //Get the PlayerManage from the parent component
        manager = GetComponentInParent<PlayerManager>();
    }

    public void DoSetup(string name, string steamid, Color newColor)
    {
        //Initialize the name and set it to what it should be
        theName = name.Replace("\n", "");

        theDisplayName.SetText(theName);

        theDisplayName.color = newColor;

        if(steamid == "00000000000000000")
        {
            kingHat.SetActive(false);
        }
    }

    //Update every frame
    void Update()
    {
        theDisplayName.margin = new Vector4(2.5f, 2.5f, 2.5f, 2.5f);

        //set the scale relative to the player name
        float playerNameScale = 0.05f / Vector3.Distance(cameraPosition, transform.position);
        if (playerNameScale > 0.05f)
        {
            playerNameScale = 0.05f;
        }
        //Always face the player to the camera
        if (playerNameScale > 0.02f)
        {
            transform.LookAt(cameraPosition);
        }

        transform.localScale = new Vector3(playerNameScale, playerNameScale, playerNameScale);

        // The tag sits at normalHeight when grounded and at paragliderHeight, below by default,
        // when airborne.
        if (manager.isGrounded)
        {
            theDisplayName.transform.localPosition = new Vector3(0, normalHeight, 0);
        }
        else
        {
            theDisplayName.transform.localPosition = new Vector3(0, paragliderHeight, 0);
        }
    }
}
