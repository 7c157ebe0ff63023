/*
 * Wraps one rewarded-video placement of the Together SDK, identified by AdsId, and shows its
 * GameObject when initialized.
 */
using UnityEngine;

public class YomobVideo : Video_AdClass
{
    public override void Init()
    {
        base.Init();
        gameObject.SetActive(true);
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


    /// <summary>
    /// 確認廣告是否存在
    /// </summary>
    public override bool GetAdsReady()
    {
        // The answer is also stored in IsReady.
        IsReady = Together.TGSDK.CouldShowAd(AdsId);
        return IsReady;
    }




    public override void ShowRewardedAd(UnityEngine.Events.UnityAction _Action)
    {
        // Old listeners are cleared so an earlier reward action is not invoked through Unity_Event
        // again; a null action leaves none.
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
