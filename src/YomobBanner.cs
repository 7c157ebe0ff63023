using UnityEngine;

public class YomobBanner : Banner_AdClass
{
    float Ad_Width;
    float Ad_Height;
    float Ad_PosX;
    float Ad_PosY;

    public int PosX;
    public int PosY;


    public int width = 720;
    public int Height = 150;

    private float original_width = 720; // 適配的寬
    private float original_Height = 1280; // 適配的高



    public override void Init()
    {
        base.Init();
        gameObject.SetActive(true);

        // Scales from the 720x1280 design size to the screen. On 1080x1920 both factors are 1.5,
        // so the default 720x150 banner becomes 1080x225.
        float _x = Screen.width / original_width;
        float _y = Screen.height / original_Height;

        Ad_Width = width * _x;
        Ad_Height = Height * _y;

        Ad_PosX = PosX * _x;
        Ad_PosY = PosY * _y;

        // The banner is configured by the init-finished handler. The lambda reads the Ad_* fields
        // when it runs, not when it is assigned.
        Together.TGSDK.SDKInitFinishedCallback = (msg) =>
        {
            Together.TGSDK.TagPayingUser(Together.TGPayingUser.TGMediumPaymentUser, "CNY", 0, 0);
            Debug.Log("TGSDK GetUserGDPRConsentStatus = " + Together.TGSDK.GetUserGDPRConsentStatus());
            Together.TGSDK.SetUserGDPRConsentStatus("yes");
            Debug.Log("TGSDK GetIsAgeRestrictedUser = " + Together.TGSDK.GetIsAgeRestrictedUser());
            Together.TGSDK.SetIsAgeRestrictedUser("no");

            Together.TGSDK.SetBannerConfig(AdsId, "TGBannerNormal", Ad_PosX, Ad_PosY, Ad_Width, Ad_Height, 30);
        };
        // Init runs after a successful preload, when the SDK has already finished init, so the
        // handler runs now.
        Together.TGSDK.SDKInitFinishedCallback(AdsId);


        // The ad is shown once the banner is configured.
        TestAdsShow();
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
    /// 摧毀自定義廣告
    /// </summary>
    public override void DestroyBanner()
    {
        Together.TGSDK.CloseBanner(AdsId);
    }


    public override bool GetAdsReady()
    {
        IsReady = Together.TGSDK.CouldShowAd(AdsId);
        return IsReady;
    }



    public override void ShowRewardedAd(UnityEngine.Events.UnityAction _Action)
    {
        // Listeners are cleared first, so only this call's action runs when the reward arrives.
        Unity_Event.RemoveAllListeners();
        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }
        Together.TGSDK.ShowAd(AdsId);
    }


    /// <summary>
    /// Closes the banner exactly as DestroyBanner does.
    /// </summary>
    public override void HideBanner()
    {
        Together.TGSDK.CloseBanner(AdsId);
    }

    public void ShowTestView()
    {
        Together.TGSDK.ShowTestView(AdsId);
    }
}
