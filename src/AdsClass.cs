/*
 * Base for the ad components: each keeps an id and a ready flag, the concrete class implements
 * readiness and showing, and rewards go through Unity_Event, which GetRewarded fires.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 廣告的基底
/// </summary>
public abstract class AdsClass : MonoBehaviour
{
    public string AdsId;
    public bool IsReady;
    //獎勵廣告完成後的動作
    public UnityEvent Unity_Event = new UnityEvent();

    public virtual void Init()
    {
    }

    public abstract void TestAdsReady();
    public abstract void TestAdsShow();
    public abstract bool GetAdsReady();
    public abstract void ShowRewardedAd(UnityAction _Action);

    /// <summary>
    /// 廣告看完，發送獎勵
    /// </summary>
    public void GetRewarded()
    {
        // Runs every listener added to Unity_Event, in the order they were added.
        Unity_Event.Invoke();
    }
}

public abstract class Banner_AdClass : AdsClass
{
    public abstract void DestroyBanner();
    public abstract void HideBanner();
}

public abstract class Interstitial_AdClass : AdsClass
{
}

public abstract class Video_AdClass : AdsClass
{
}
