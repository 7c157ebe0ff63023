using UnityEngine;

/// <summary>
/// 廣告控制的基底
/// </summary>
public abstract class AdsControlClass : MonoBehaviour
{
    public abstract void IAPRemoveAds();
}
