// Stand-in for the AdMob plug-in (AdmobVNTIS, AdmobVNTIS_Interstitial): an ad service that can't be
// had here. The banner is shown (logged once); the interstitial is shown and raises OnAdOpened on the
// instance that _get returns.
using UnityEngine;

public class AdmobVNTIS
{
    public static bool banner_shown;

    public static void _showBanner()
    {
        if (banner_shown) return;
        banner_shown = true;
        Debug.Log("banner shown");
    }
}

public class AdmobVNTIS_Interstitial
{
    public delegate void listener();
    public listener OnAdOpened;
    public int shown;
    static readonly AdmobVNTIS_Interstitial instance = new AdmobVNTIS_Interstitial();

    public static AdmobVNTIS_Interstitial _get() => instance;

    public static void _showInterstitialImmediately()
    {
        instance.shown++;
        Debug.Log("interstitial shown");
        instance.OnAdOpened?.Invoke();
    }
}
