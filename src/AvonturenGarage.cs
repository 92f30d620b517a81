using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Rewired;
using ZeepkistNetworking;

/// <summary>
/// Garage on the adventure map: pages of soapboxes and hats to wear, and the worn color. The
/// references are inspector-assigned; nothing here checks that the lists are filled or match in
/// count.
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

    [Header("State")]
    public GaragePlayer player = new GaragePlayer();

    /// <summary>
    /// Set when the player leaves the garage; the map script clears it once it has reacted.
    /// </summary>
    public bool closeGarage;

    public CosmeticColor colorEquipped;
    public Object_Soapbox soapboxEquipped;
    public HatValues hatEquipped;

    /// <summary>
    /// The Rewired player that uses the garage. skipNextButtonPress swallows the next press, so
    /// the press that opened the garage does not also choose in it.
    /// </summary>
    [System.Serializable]
    public class GaragePlayer
    {
        public int id;
        public bool skipNextButtonPress;

        public bool GetButtonDown(int actionId)
        {
            if (!ReInput.players.GetPlayer(id).GetButtonDown(actionId))
            {
                return false;
            }
            if (skipNextButtonPress)
            {
                skipNextButtonPress = false;
                return false;
            }
            return true;
        }
    }

    public void Update()
    {
        if (koning != null && koning.isGarage && player.GetButtonDown(RewiredConsts.Action.Menu_MenuCancel))
        {
            closeGarage = true;
        }
    }

    public void SetLocation(Transform location)
    {
        transform.SetPositionAndRotation(location.position, location.rotation);
    }

    /// <summary>
    /// Equips the soapbox, hat and color saved in the adventure progress, or the first unlocked
    /// one of each when the saved one is not in the wardrobe, and writes the texts.
    /// </summary>
    public void UpdateGeneralComponents()
    {
        ProgressionManager progression = ProgressionManager.Instance;
        CosmeticIDs ids = ((progression != null) ? progression.GetAdventureCosmetics() : null) ?? new CosmeticIDs();
        soapboxEquipped = Find(GetItems(CosmeticItemType.Zeepkist), ids.Zeepkist) as Object_Soapbox;
        hatEquipped = Find(GetItems(CosmeticItemType.Hat), ids.Hat) as HatValues;
        colorEquipped = Find(GetItems(CosmeticItemType.BodyPaint), ids.BodyPaint) as CosmeticColor;
        UpdateTexts();
    }

    /// <summary>
    /// Shows the page of the chosen soapbox in the soapbox boxes and the page of the chosen hat
    /// in the hat containers, and highlights the chosen soapbox's box.
    /// </summary>
    public void SetupPages()
    {
        List<CosmeticItemBase> soapboxes = GetItems(CosmeticItemType.Zeepkist);
        int perPage = Mathf.Max(1, tinyModelCars.Count);
        int first = koning.playerSoapboxPage * perPage;
        for (int i = 0; i < tinyModelCars.Count; i++)
        {
            Object_Soapbox soapbox = (first + i < soapboxes.Count) ? soapboxes[first + i] as Object_Soapbox : null;
            tinyModelCars[i].gameObject.SetActive(soapbox != null);
            if (soapbox != null)
            {
                soapbox.ApplySoapboxWithoutAnimation(tinyModelCars[i], false);
            }
        }
        for (int i = 0; i < backgrounds.Count; i++)
        {
            backgrounds[i].sharedMaterial = (i == koning.playerSoapboxBox) ? highLighted : notHighLighted;
        }
        foreach (GameObject hatModel in hatModels)
        {
            if (hatModel != null)
            {
                Destroy(hatModel);
            }
        }
        hatModels.Clear();
        List<CosmeticItemBase> hats = GetItems(CosmeticItemType.Hat);
        first = koning.playerHatPage * Mathf.Max(1, hatContainers.Count);
        for (int i = 0; i < hatContainers.Count && first + i < hats.Count; i++)
        {
            GameObject hatModel = Instantiate(hats[first + i].gameObject, hatContainers[i]);
            hatModel.SetActive(true);
            hatModel.transform.localPosition = Vector3.zero;
            hatModels.Add(hatModel);
        }
        UpdateTexts();
    }

    /// <summary>
    /// Unlocks the item of the unlock in the progression, adds it to the wardrobe and wears it.
    /// </summary>
    public void KingUnlockNew(AvonturenUnlockData data)
    {
        CosmeticItemBase item = data.unlockItem;
        if (item == null && data.CosmeticThumbnailData != null)
        {
            item = data.CosmeticThumbnailData.cosmeticItem;
        }
        if (item == null)
        {
            return;
        }
        if (ProgressionManager.Instance != null)
        {
            ProgressionManager.Instance.UnlockCosmetics(item.FamilyType, new List<int> { item.Id });
        }
        List<CosmeticItemBase> items = GetItems(item.FamilyType);
        if (items != null && !items.Contains(item))
        {
            items.Add(item);
        }
        if (item is Object_Soapbox soapbox)
        {
            soapboxEquipped = soapbox;
        }
        else if (item is HatValues hat)
        {
            hatEquipped = hat;
        }
        else if (item is CosmeticColor color)
        {
            colorEquipped = color;
        }
        SetupPages();
    }

    public void OpenGarageFromKing()
    {
        gameObject.SetActive(true);
        closeGarage = false;
        player.skipNextButtonPress = true;
        koning.isGarage = true;
        SetupPages();
    }

    /// <summary>
    /// Wears the next soapbox of the wardrobe, after the last one the first again.
    /// </summary>
    public void SwitchSoapbox()
    {
        List<CosmeticItemBase> soapboxes = GetItems(CosmeticItemType.Zeepkist);
        if (soapboxes.Count == 0)
        {
            return;
        }
        int perPage = Mathf.Max(1, tinyModelCars.Count);
        koning.playerSoapbox = (koning.playerSoapbox + 1) % soapboxes.Count;
        koning.playerSoapboxPage = koning.playerSoapbox / perPage;
        koning.playerSoapboxBox = koning.playerSoapbox % perPage;
        soapboxEquipped = soapboxes[koning.playerSoapbox] as Object_Soapbox;
        koning.didWeChangeSoapboxPage = true;
        koning.shouldWeUpdateTheModel = true;
        SetupPages();
    }

    /// <summary>
    /// Wears the next hat of the wardrobe, after the last one the first again.
    /// </summary>
    public void SwitchHat()
    {
        List<CosmeticItemBase> hats = GetItems(CosmeticItemType.Hat);
        if (hats.Count == 0)
        {
            return;
        }
        int perPage = Mathf.Max(1, hatContainers.Count);
        koning.playerHat = (koning.playerHat + 1) % hats.Count;
        koning.playerHatPage = koning.playerHat / perPage;
        koning.playerHatBox = koning.playerHat % perPage;
        hatEquipped = hats[koning.playerHat] as HatValues;
        koning.didWeChangeHatPage = true;
        koning.shouldWeUpdateTheModel = true;
        SetupPages();
    }

    /// <summary>
    /// Puts the worn soapbox, hat and color in the adventure progress; save also writes the file.
    /// </summary>
    public void PublishAdventureProgress(bool save)
    {
        ProgressionManager progression = ProgressionManager.Instance;
        if (progression == null || progression.Progression == null)
        {
            return;
        }
        CosmeticIDs ids = progression.GetAdventureCosmetics() ?? new CosmeticIDs();
        if (soapboxEquipped != null)
        {
            ids.Zeepkist = soapboxEquipped.Id;
        }
        if (hatEquipped != null)
        {
            ids.Hat = hatEquipped.Id;
        }
        if (colorEquipped != null)
        {
            ids.BodyPaint = colorEquipped.Id;
        }
        if (save)
        {
            progression.SaveAdventureCosmetics(ids);
        }
        else
        {
            progression.Progression.CurrentCosmetics = ids;
        }
    }

    /// <summary>
    /// Hides both pages: the soapbox and hat boxes and their page texts.
    /// </summary>
    public void DisableGeneral()
    {
        SetPageActive(soapboxBoxes, soapboxPageText, false);
        SetPageActive(hatBoxes, hatPageText, false);
    }

    public void EnableHats()
    {
        SetPageActive(hatBoxes, hatPageText, true);
    }

    public void EnableSoapboxes()
    {
        SetPageActive(soapboxBoxes, soapboxPageText, true);
    }

    private void SetPageActive(List<Transform> boxes, TextMeshPro pageText, bool active)
    {
        foreach (Transform box in boxes)
        {
            box.gameObject.SetActive(active);
        }
        if (pageText != null)
        {
            pageText.gameObject.SetActive(active);
        }
    }

    private void UpdateTexts()
    {
        if (colorText != null)
        {
            colorText.text = (colorEquipped != null) ? colorEquipped.Name : "";
        }
        if (soapboxPageText != null)
        {
            soapboxPageText.text = (koning.playerSoapboxPage + 1).ToString();
        }
        if (hatPageText != null)
        {
            hatPageText.text = (koning.playerHatPage + 1).ToString();
        }
    }

    /// <summary>
    /// The wardrobe's unlocked items of a family the garage offers, or null for another family;
    /// an empty list is first filled with the unlocked items of the wardrobe.
    /// </summary>
    private List<CosmeticItemBase> GetItems(CosmeticItemType family)
    {
        CosmeticWardrobe wardrobe = koning.wardrobe;
        List<CosmeticItemBase> items;
        switch (family)
        {
        case CosmeticItemType.Zeepkist:
            items = wardrobe.zeepkistList ?? (wardrobe.zeepkistList = new List<CosmeticItemBase>());
            break;
        case CosmeticItemType.Hat:
            items = wardrobe.hatList ?? (wardrobe.hatList = new List<CosmeticItemBase>());
            break;
        case CosmeticItemType.BodyPaint:
            items = wardrobe.colorList ?? (wardrobe.colorList = new List<CosmeticItemBase>());
            break;
        default:
            return null;
        }
        if (items.Count == 0)
        {
            foreach (CosmeticItemBase item in wardrobe.GetDictionary(family).Values)
            {
                if (item.GetUnlock())
                {
                    items.Add(item);
                }
            }
        }
        return items;
    }

    private static CosmeticItemBase Find(List<CosmeticItemBase> items, int id)
    {
        foreach (CosmeticItemBase item in items)
        {
            if (item != null && item.Id == id)
            {
                return item;
            }
        }
        return (items.Count > 0) ? items[0] : null;
    }
}
