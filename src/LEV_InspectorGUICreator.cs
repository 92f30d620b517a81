using System;
using UnityEngine;

/// <summary>
/// Builds a block's inspector panel and pages through its slots.
/// </summary>
public class LEV_InspectorGUICreator : MonoBehaviour
{
    public int currentPage;
    public int amountOfPages = 1;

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
