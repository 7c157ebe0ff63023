/*
 * Checks the menu-side behaviour of scenes opened through World: diary pages gated by the saved
 * story index, reward-ad readiness and banner sizing, music fades with saved mute settings, both
 * dialog components, and camera sizing by screen shape. Each test starts from a fresh scene and
 * cleared PlayerPrefs through Open, then drives it with Do commands and reads objects back by
 * name. An object counts as hidden when GameObject.Find cannot return it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static World;

public class MenuTests
{
    [Fact]
    public void Diary_unlocks_pages_below_StoryIndex()
    {
        // StoryIndex 2 means pages 0 and 1 show their images and page 2 shows the "Lock" sprite;
        // the first page also hides the back button.
        Open("Main", 2);
        Do("press Diary");
        Assert.Equal("- 3岁的圣诞节-", Text("DiaryTitle"));
        Assert.Equal("0", Sprite("DiaryImg"));
        Assert.False(Shown("DiaryLast"));
        Do("press DiaryNext");
        Assert.Equal("1", Sprite("DiaryImg"));
        Assert.True(GameObject.Find("DiaryReplay").GetComponent<Button>().interactable);
        Do("press DiaryNext");
        Assert.Equal("Lock", Sprite("DiaryImg"));
        // Replay is pressed on the locked page, so after a frame's wait the scene must still be
        // Main.
        Do("press DiaryReplay", "wait 0.02");
        Assert.Equal("Main", Application.loadedLevelName);
        // Three more presses from page 2 reach the last page, where the forward button is hidden.
        Do("press DiaryNext", "press DiaryNext", "press DiaryNext");
        Assert.Equal(" - 33岁的圣诞节 -", Text("DiaryTitle"));
        Assert.False(Shown("DiaryNext"));
        Do("press DiaryClose");
        Assert.False(Shown("DiaryGroup"));
    }

    [Fact]
    public void Ads_preload_size_the_banner_and_reward_a_watched_video()
    {
        Open("Main", 1);
        Assert.True(Shown("YomobVideo"));
        // Both expected banner sizes keep one proportion, 150/720 = 225/1080, so the height
        // follows the screen width.
        Assert.Contains("size 720x150", Together.TGSDK.BannerConfig);
        AdsVideoControl ads = Get<AdsVideoControl>();
        int rewards = 0;
        Assert.True(ads.GetRewardAds());
        ads.ShowRewardedAd(() => rewards++);
        Assert.Equal(1, rewards);

        // The ad was shown: none is ready until the next preload
        Assert.False(ads.GetRewardAds());
        // A second request with no ad ready must leave the counter at 1.
        ads.ShowRewardedAd(() => rewards++);
        Assert.Equal(1, rewards);
        // Replay from the diary needs a reward ad, and with none ready it opens the single-button
        // dialog with the no-ad message.
        Do("press Diary", "press DiaryReplay");
        Assert.True(Shown("OK"));
        Assert.Equal("真是可惜，目前似乎无法调用到广告", Text("DialogInfo"));

        // After IAPRemoveAds an ad is reported ready again, and the callback runs, raising the
        // count to 2.
        ads.IAPRemoveAds();
        Assert.True(ads.GetRewardAds());
        ads.ShowRewardedAd(() => rewards++);
        Assert.Equal(2, rewards);

        Screen.SetResolution(1080, 1920, false);
        Engine.Load("Main");
        Assert.Contains("size 1080x225", Together.TGSDK.BannerConfig);
    }

    [Fact]
    public void Bgm_fades_between_clips_and_mute_settings_are_kept()
    {
        Open("ClickGame");
        AudioSource bgm = Audio("BGMControl");
        // At 0.3 s the old clip is fading out, so the volume is below 1 and nothing plays. By 0.7
        // s the new clip has started low, and by 1.3 s it is at full volume and BGMControl has
        // turned itself off.
        Do("wait 0.3");
        Assert.True(bgm.volume < 1);
        Assert.False(bgm.isPlaying);
        Do("wait 0.4");
        Assert.Equal("We_Wish_You", bgm.clip.name);
        Assert.True(bgm.isPlaying && bgm.volume < 0.5f);
        Do("wait 0.6");
        Assert.True(bgm.volume > 0.99f);
        Assert.False(Get<BGMControl>().enabled);

        Do("press Setup", "press BgmOff", "press SeOff");
        Assert.True(bgm.mute);
        // The key name is used exactly as the program writes it; 1 is stored for muted music and 0
        // for sound effects switched back on.
        Assert.Equal(1, PlayerPrefs.GetInt("BGM_Stuats"));
        // Reloading the scene shows that both mute states come back from PlayerPrefs rather than
        // living only in memory.
        Engine.Load("ClickGame");
        Assert.True(Audio("BGMControl").mute);
        Assert.True(Audio("AudioControl").mute);
        Do("press Setup", "press SeOn");
        Assert.False(Audio("AudioControl").mute);
        Assert.Equal(0, PlayerPrefs.GetInt("SE_Status"));
    }

    [Fact]
    public void SysDialog_forms_and_GameDialog_popup()
    {
        Open("Main");
        SysDialog dialog = Get<SysDialog>();
        int yes = 0, no = 0;
        // The four-argument overload is the yes/no form: a fixed title, the OK button hidden, and
        // Yes closing the group after its callback.
        dialog.SetDialog("离开？", "好", "不要", () => yes++);
        Assert.Equal("系统讯息", Text("DialogTitle"));
        Assert.Equal("好", Text("YesText"));
        Assert.False(Shown("OK"));
        Do("press Yes");
        Assert.Equal(1, yes);
        Assert.False(Shown("DialogGroup"));

        // Without an ad, Yes looks disabled and tells so
        dialog.SetDialog("看广告？", "看", "不要", () => yes++, () => no++, false);
        // A false ad flag dims Yes to alpha 0.5, and pressing it shows the no-ad message instead
        // of running the callback.
        Assert.Equal(0.5f, GameObject.Find("Yes").GetComponent<Image>().color.a);
        Do("press Yes");
        Assert.Equal(1, yes);
        Assert.Equal("真是可惜，目前似乎无法调用到广告", Text("DialogInfo"));
        dialog.SetDialog("看广告？", "看", "不要", () => yes++, () => no++, true);
        Assert.Equal(1f, GameObject.Find("Yes").GetComponent<Image>().color.a);
        Do("press Yes", "press No");
        Assert.Equal(2, yes);
        Assert.Equal(1, no);
        // In the ad form both Yes and No run their callbacks, yet the group stays open.
        Assert.True(Shown("DialogGroup"));

        // The OK form with a callback stays open after OK; the two-argument form without one
        // closes.
        dialog.SetDialog("完成", "确定", () => yes++);
        Do("press OK");
        Assert.Equal(3, yes);
        Assert.True(Shown("DialogGroup"));
        dialog.SetDialog("完成", "确定");
        Do("press OK");
        Assert.False(Shown("DialogGroup"));

        Open("DanceGame");
        GameDialog popup = Get<GameDialog>();
        popup.SetInfo(1);
        float most = 0;
        // The loop runs up to 100 frames and stops once the popup disables itself, recording the
        // largest scale seen. It expects a 1.25 peak and a return to 1.
        for (int i = 0; i < 100 && popup.enabled; i++)
        {
            Engine.Frame();
            most = Mathf.Max(most, popup.Group.transform.localScale.x);
        }
        Assert.False(popup.enabled);
        Assert.Equal(1.25f, most);
        Assert.Equal(1f, popup.Group.transform.localScale.x);
        Assert.Equal("Cool", Sprite("Judge"));
    }

    [Fact]
    public void Camera_widens_on_a_portrait_screen_only()
    {
        Open("ClickGame");
        // The expected size is compared to two decimals. A landscape 1280x720 screen keeps the
        // size at 5.
        Assert.Equal(11.85f, Camera.main.orthographicSize, 2);
        Screen.SetResolution(1280, 720, false);
        Engine.Load("ClickGame");
        Assert.Equal(5f, Camera.main.orthographicSize);
    }
}
