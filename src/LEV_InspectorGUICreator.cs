using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a block's inspector panel and pages through its slots: a slot for each value of the
/// block's bridge, of the value's type, named after the value, whose changes go to the bridge's
/// events, and a connect button for each of its connectors; a v18 block edit then sets up the slots of
/// the block's own panel.
/// </summary>
public class LEV_InspectorGUICreator : MonoBehaviour
{
    public int currentPage;
    public int amountOfPages = 1;

    [Header("Slot Prefabs")]
    public SLOT_Value valueSlot;
    public SLOT_Toggle toggleSlot;
    public SLOT_Label labelSlot;
    public SLOT_ConnectButton connectSlot;
    public LEV_SlotPrefabHolder slotPrefabs;

    [Header("Panel")]
    public TextMeshProUGUI title;
    public LEV_InspectorBridge bridge;
    public List<RectTransform> slots = new List<RectTransform>();

    /// <summary>
    /// Shows the block's panel in place of the one shown; no block empties it.
    /// </summary>
    public void CreateGUI(BlockProperties block)
    {
        foreach (RectTransform slot in slots)
        {
            // The slots of the panel shown stop listening to its bridge.
            SLOT_Value value = slot.GetComponent<SLOT_Value>();
            if (value != null)
            {
                bridge.externalBridgeUpdate.onRaised.RemoveListener(value.Action_BridgeUpdateForced);
                bridge.externalBridgeUpdateOverrideText.onRaised.RemoveListener(value.Action_BridgeUpdateTextForced);
            }
            SLOT_Toggle toggle = slot.GetComponent<SLOT_Toggle>();
            if (toggle != null)
            {
                bridge.externalBridgeUpdate.onRaised.RemoveListener(toggle.Action_BridgeUpdateForced);
            }
            Destroy(slot.gameObject);
        }
        slots.Clear();
        currentPage = 0;
        bridge = block != null ? block.bridge : null;
        title.text = bridge != null ? bridge.localizedName : "";
        if (bridge == null)
        {
            return;
        }
        bridge.inspectorGUICreator = this;
        // A block with a panel of its own (a v18 block's) has that panel's slots first, in their order.
        if (block.inspectorUIprefab != null)
        {
            foreach (RectTransform prefab in block.inspectorUIprefab.slots)
            {
                RectTransform slot = Instantiate(prefab, transform);
                slot.name = prefab.name;
                slots.Add(slot);
            }
        }
        for (int i = 0; i <= 10; i++)
        {
            switch (bridge.GetInspectorType(i))
            {
                case LEV_InspectorBridge.InspectorValueType.Value:
                    AddValueSlot(i);
                    break;
                case LEV_InspectorBridge.InspectorValueType.Toggle:
                    AddToggleSlot(i);
                    break;
                case LEV_InspectorBridge.InspectorValueType.Label:
                    SLOT_Label label = AddSlot(labelSlot, i);
                    label.nr = i;
                    label.SetBridge(bridge);
                    label.SetLabelText(bridge.GetLocalizedText(i));
                    break;
            }
        }
        // A connect button for each of the block's connectors, on its flank.
        foreach (Connector_Base connector in block.GetComponentsInChildren<Connector_Base>())
        {
            SLOT_ConnectButton slot = Instantiate(connectSlot, transform);
            slot.name = connector.name;
            slot.nr = connector.GetConnectorID();
            slot.SetLabelText(connector.name, slot.nr.ToString(), "");
            slot.SetBridge(bridge);
            slots.Add((RectTransform)slot.transform);
        }
        BlockEdit_v18 blockEdit = block.GetBlockEditV18();
        if (blockEdit != null)
        {
            blockEdit.CreateGUI(currentPage, slots, slotPrefabs);
        }
        slots.MoveSlotsToShowForCurrentSlotAmount();
    }

    /// <summary>
    /// The slot is named after its value, and so are its buttons.
    /// </summary>
    public T AddSlot<T>(T prefab, int which) where T : Component
    {
        T slot = Instantiate(prefab, transform);
        slot.name = bridge.GetLocalizedText(which);
        foreach (Button button in slot.GetComponentsInChildren<Button>())
        {
            button.name = slot.name + " " + button.name;
        }
        slots.Add((RectTransform)slot.transform);
        return slot;
    }

    public void AddValueSlot(int which)
    {
        SLOT_Value slot = AddSlot(valueSlot, which);
        slot.nr = which;
        InspectorValueSettingsV16 settings = bridge.GetDetailedSettings(which);
        if (settings != null && settings.useV16valueSettings)
        {
            slot.minValue = settings.minMaxRange.x;
            slot.maxValue = settings.minMaxRange.y;
            slot.valueStep = settings.step;
            slot.loopValue = settings.loopValues;
            slot.roundValue = settings.roundValues;
        }
        slot.label.text = bridge.GetLocalizedText(which);
        slot.SetBridge(bridge);
        slot.ExternalBridgeUpdate(which);
        slot.Action_BridgeUpdateForced = slot.ExternalBridgeUpdate;
        slot.Action_BridgeUpdateTextForced = slot.ExternalBridgeTextUpdate;
        bridge.externalBridgeUpdate.onRaised.AddListener(slot.Action_BridgeUpdateForced);
        bridge.externalBridgeUpdateOverrideText.onRaised.AddListener(slot.Action_BridgeUpdateTextForced);
        // A step up or down is a changed value.
        LEV_InspectorBridge slotBridge = bridge;
        slot.plusArrow.GetComponentInParent<Button>().onClick.AddListener(() => slotBridge.InvokeValueChanged(which));
        slot.minusArrow.GetComponentInParent<Button>().onClick.AddListener(() => slotBridge.InvokeValueChanged(which));
    }

    public void AddToggleSlot(int which)
    {
        SLOT_Toggle slot = AddSlot(toggleSlot, which);
        slot.nr = which;
        slot.SetLabelText(bridge.GetLocalizedText(which), which.ToString());
        slot.SetBridge(bridge);
        slot.Action_BridgeUpdateForced = slot.ExternalBridgeUpdate;
        bridge.externalBridgeUpdate.onRaised.AddListener(slot.Action_BridgeUpdateForced);
        // The player's flip is a changed value; one that shows the block's value is not.
        LEV_InspectorBridge slotBridge = bridge;
        slot.ourToggle.onValueChanged.AddListener(isOn =>
        {
            if (!slot.holdUpDontInvokeAnything)
            {
                slot.ChangeValue(isOn);
                slotBridge.InvokeValueChanged(which);
            }
        });
    }

    /// <summary>
    /// Turns to the next page, if there is one, and then calls pageChanged.
    /// </summary>
    public void nextPage(Action pageChanged)
    {
        if (currentPage < amountOfPages - 1)
        {
            currentPage++;
        }
        pageChanged();
    }

    public void previousPage(Action pageChanged)
    {
        if (currentPage > 0)
        {
            currentPage--;
        }
        pageChanged();
    }

    public bool IsFirstPage()
    {
        return currentPage == 0;
    }

    public int GetAmountOfPages()
    {
        return amountOfPages;
    }

    public int GetCurrentPage()
    {
        return currentPage;
    }
}
