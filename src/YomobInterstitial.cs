/*
 * Wraps one interstitial placement of the Together SDK, identified by AdsId.
 */
using UnityEngine;

public class YomobInterstitial : Interstitial_AdClass
{
    public override void Init()
    {
        base.Init();
    }


    /// <summary>
    /// 確認廣告是否存在
    /// </summary>
    public override void TestAdsReady()
    {
        print(Together.TGSDK.CouldShowAd(AdsId));
    }

    /// <summary>
    /// 顯示廣告
    /// </summary>
    public override void TestAdsShow()
    {
        Together.TGSDK.ShowAd(AdsId);
    }

    public override bool GetAdsReady()
    {
        // The result is also stored in IsReady.
        IsReady = Together.TGSDK.CouldShowAd(AdsId);
        return IsReady;
    }


    public override void ShowRewardedAd(UnityEngine.Events.UnityAction _Action)
    {
        // Listeners are replaced, so only the latest action is held in Unity_Event; a null action
        // leaves it empty.
        Unity_Event.RemoveAllListeners();
        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }
        Together.TGSDK.ShowAd(AdsId);
    }




    public void ShowTestView()
    {
        Together.TGSDK.ShowTestView(AdsId);
    }
}
