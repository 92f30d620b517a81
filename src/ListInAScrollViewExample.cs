/*
 * Lays out amountOfItems prefab copies side by side across testRect's width inside contentBox,
 * once at Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ListInAScrollViewExample : MonoBehaviour
{
    public RectTransform listItemPrefab;
    public int amountOfItems;
    public float itemAspectRatio;
    public RectTransform contentBox;
    public List<RectTransform> allItems;
    public RectTransform testRect;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        Redraw();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {

    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Redraw()
    {
        // Item height is each slot's width divided by the aspect ratio: with width 600, 3 items
        // and ratio 2, each slot is 200 wide and 100 high.
        float num = testRect.sizeDelta.x / amountOfItems / itemAspectRatio;

        for (int i = 0; i < amountOfItems; i++)
        {
            // Items are created only when the list is shorter than needed; existing ones are
            // reused, and any past amountOfItems are left untouched.
            if (allItems.Count <= i)
            {
                RectTransform rectTransform = Instantiate(listItemPrefab, 
                    contentBox.transform);
                allItems.Add(rectTransform);
            }
            // The x is the slot's centre: in that example, item 1 sits at 200 + 100 = 300.
            allItems[i].anchoredPosition = new Vector2
                ((testRect.sizeDelta.x / amountOfItems * i) + 
                (testRect.sizeDelta.x / amountOfItems / 2), 0);
            allItems[i].sizeDelta = new Vector2(testRect.sizeDelta.x / 
                amountOfItems, num);

            allItems[i].gameObject.SetActive(true);
        }
        // The content box spans the full width and one item height.
        contentBox.sizeDelta = new Vector2(testRect.sizeDelta.x, num);
    }
}
