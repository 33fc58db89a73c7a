// Stand-in for the ad service's script on the menu's "Ads" object: it serves no ads. It only keeps
// whether the banner shows and how often the full-screen ad was asked for, and logs both.
using System;
using UnityEngine;

[Serializable]
public class AdStandIn : MonoBehaviour
{
    public bool bannerShown;
    public int spotRequests;

    public virtual void OnShowBannerButtonClick()
    {
        this.bannerShown = true;
        print("ad banner shown");
    }

    public virtual void OnHideBAnnerButtonClick()
    {
        this.bannerShown = false;
        print("ad banner hidden");
    }

    public virtual void OnSpotButtonClick()
    {
        this.spotRequests++;
        print("full-screen ad asked for");
    }
}
