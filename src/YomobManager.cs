/*
 * Starts the Together SDK with GameID and registers its event handlers. When a preload succeeds,
 * every entry of YomobAds_Arr is initialized. When an ad completes, the first entry's GetRewarded
 * is called. The other handlers only log. Each handler is assigned rather than added, so it
 * replaces any earlier one.
 */
using UnityEngine;
using Together;

public class YomobManager : MonoBehaviour
{
    public string GameID;

    public AdsClass[] YomobAds_Arr;



	public void Start ()
    {
        print("Yomob初始化:" + GameID);
        TGSDK.Initialize(GameID); //此处请替换为Yomob发给开发者的游戏 ID
        TGSDK.PreloadAd();
        // Handlers are registered after the first preload, and AddEvent ends with a second
        // PreloadAd once they are in place.
        AddEvent();


    }


    public void AddEvent()
    {
        TGSDK.PreloadAdSuccessCallback = (msg) =>
        {
            for (int i = 0; i < YomobAds_Arr.Length; i++)
            {
                // Ad objects are set up only after a successful preload; a failed preload leaves
                // them uninitialized.
                YomobAds_Arr[i].Init();
            }
            print("Yomob初始化完成");
        };


        TGSDK.PreloadAdFailedCallback = (msg) =>
        {
            print("Yomob初始化失敗");
        };


        TGSDK.CPAdLoadedCallback = (msg) =>
        {
            print("Yomob橫幅載入");
        };


        TGSDK.VideoAdLoadedCallback = (msg) =>
        {
            print("Yomob影片載入");
        };


        TGSDK.AdShowSuccessCallback = (msg) =>
        {
            print("Yomob影片顯示成功");
        };


        TGSDK.AdShowFailedCallback = (msg) =>
        {
            print("Yomob影片顯示失敗");
        };

        TGSDK.AdCompleteCallback = (msg) =>
        {
            print("Yomob影片顯示完成");
            // The first entry is used whichever ad finished, so YomobAds_Arr must not be empty.
            YomobAds_Arr[0].GetRewarded();
        };


        TGSDK.AdCloseCallback = (msg) =>
        {
            print("Yomob影片關閉");
        };


        TGSDK.AdClickCallback = (msg) =>
        {
            print("Yomob影片點擊");
        };


        TGSDK.AdRewardSuccessCallback = (msg) =>
        {
            print("Yomob獎勵發送成功");
        };


        TGSDK.AdRewardFailedCallback = (msg) =>
        {
            print("Yomob獎勵發送失敗");
        };



        TGSDK.BannerLoadedCallback = (scene, ad) =>
        {
            print("Yomob橫幅載入成功");
        };

        TGSDK.BannerFailedCallback = (scene, ad, err) =>
        {
            print("Yomob橫幅載入失敗");
        };

        TGSDK.BannerClickCallback = (scene, ad) =>
        {
            print("Yomob橫幅載入點擊");
        };

        TGSDK.BannerCloseCallback = (scene, ad) =>
        {
            print("Yomob橫幅載入關閉");
        };

        TGSDK.PreloadAd();
    }
}
