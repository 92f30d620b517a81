/*
 * Each Play method only calls the inherited OnOpen, so every such button opens this panel the same
 * way. OpenFAQ passes the configured FAQ address to Application.OpenURL.
 */
using UnityEngine;

public class ExtrasUI : BaseUI
{
    public void PlayZeepkist() 
    { 
        OnOpen();
    }

    public void PlayZennera() 
    {
        OnOpen();
    }

    public void PlaySteelpan() 
    {
        OnOpen();
    }
    public void PlayNederland() 
    {
        OnOpen();
    }
    public void PlayStroopwafel() 
    {
        OnOpen();
    }
    public void PlayFrikandel() 
    {
        OnOpen();
    }
    public void OpenFAQ() { Application.OpenURL(DEV_CONSTANTS.Instance.FAQ_URL); }
}
