/*
 * Picks and plays a rewarded video from Ads_Arr, or runs the reward action directly once the
 * Remove_Ads preference is nonzero. GetRewardAds stores the first ready ad in Target_Ads, and
 * ShowRewardedAd plays that stored ad, so the check has to come first.
 */
using UnityEngine;

/// <summary>
/// 影片廣告的控制
/// </summary>
public class AdsVideoControl : AdsControlClass
{
    public Video_AdClass[] Ads_Arr;
    private Video_AdClass Target_Ads;

    #region 抽象函式
    /// <summary>
    /// 判斷有無影片廣告
    /// </summary>
    /// <returns>有則回傳true，反之則反</returns>
    public bool GetRewardAds()
    {
        Target_Ads = null;
        bool IsRewaed = false;
        // A missing key reads as 0, so ads are used until IAPRemoveAds stores 1.
        if (PlayerPrefs.GetInt("Remove_Ads") == 0)
        {
            for (int i = 0; i < Ads_Arr.Length; i++)
            {
                if (Ads_Arr[i].GetAdsReady())
                {
                    Target_Ads = Ads_Arr[i];
                    IsRewaed = true;
                    break;
                }
            }
        }
        else
        {
            IsRewaed = true;
        }
        return IsRewaed;
    }


    /// <summary>
    /// 播放獎勵廣告
    /// </summary>
    /// <param name="_Action">廣告成功後想執行的動作</param>
    public void ShowRewardedAd(UnityEngine.Events.UnityAction _Action)
    {
        if (PlayerPrefs.GetInt("Remove_Ads") == 0)
        {
            // Target_Ads is only set by a successful GetRewardAds call; without one the request is
            // logged and dropped.
            if (Target_Ads == null)
            {
                Debug.LogError("無廣告卻嘗試調用");
                return;
            }
            print("Target_Ads:" + Target_Ads.gameObject.name);
            Target_Ads.ShowRewardedAd(_Action);
        }
        else
        {
            print("已經移除廣告，直接執行獎勵");
            if (_Action != null)
            {
                // The action is wrapped in a one-off UnityEvent, invoked immediately, and then its
                // listener is removed.
                UnityEngine.Events.UnityEvent Temp_Action = new UnityEngine.Events.UnityEvent();
                Temp_Action.AddListener(_Action);
                Temp_Action.Invoke();
                Temp_Action.RemoveAllListeners();
            }
        }
    }

    public override void IAPRemoveAds()
    {
        // Stores the purchase, so later GetRewardAds calls return true and ShowRewardedAd skips
        // the ad.
        PlayerPrefs.SetInt("Remove_Ads", 1);
    }
    #endregion
}
