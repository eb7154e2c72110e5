/*
 * Shows an AdMob banner ad anchored at the bottom center of the screen as soon as this component
 * starts.
 */
using System;
using UnityEngine;
[Serializable]
public class AdsScript : MonoBehaviour
{
    public AdsScript()
    {
    }

    public virtual void Start()
    {
        AdMobAndroid.createBanner("YOUR_ADMOB_AD_UNIT_ID", AdMobAndroidAd.Banner, AdMobAdPlacement.BOTTOM_CENTER);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
