/*
 * Pages through diary images loaded from Resources, locking any page whose index is not below the
 * saved story progress. Next and Last move the page, and SetImage redraws the title, picture,
 * arrow buttons and replay button. Opening and closing the page pauses and resumes a GameManager
 * when one is in the scene. ShowVideo plays a rewarded ad with ChangeScene as its callback, after
 * setting the chosen page on StoryManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DiaryPage : MonoBehaviour
{
    public GameManager Game_Manager;
    public GameObject Group;
    public Sprite[] Img_Arr;
    public Sprite Lock_Img;
    public GameObject Next_Btn;
    public GameObject Last_Btn;
    public Button ChangeSceneBtn;

    public Image Img;
    int Index;

    /// <summary>
    /// There is one title per page, indexed like the sprites.
    /// </summary>
    string[] Title_Arr = { "- 3岁的圣诞节-", "- 9岁的圣诞节-", "- 15岁的圣诞节-", "- 21岁的圣诞节-", "- 27岁的圣诞节-", " - 33岁的圣诞节 -" };
    public Text Title_txt;

    int StoryIndex;
    AudioControl SE;
    AdsVideoControl AdsVideo_Control;
    SysDialog Sys_Dialog;

    private void Start()
    {
        // The inspector array is replaced by every sprite in the Diary resources folder.
        Img_Arr = Resources.LoadAll<Sprite>("Diary");
        AdsVideo_Control = FindObjectOfType<AdsVideoControl>();
        Sys_Dialog = FindObjectOfType<SysDialog>();
        SE = FindObjectOfType<AudioControl>();
        Index = 0;
        Title_txt.text = Title_Arr[Index];
        // PlayerPrefs returns 0 when the key is missing, so on a fresh save every page is locked.
        // The success page raises this value as stages are cleared.
        StoryIndex = PlayerPrefs.GetInt("StoryIndex");
        // A page is shown only if StoryIndex is greater than its index; with StoryIndex 2, pages 0
        // and 1 are open.
        if (StoryIndex<=Index)
        {
            Img.sprite = Lock_Img;
            ChangeSceneBtn.interactable = false;
        }
        else
        {
            Img.sprite = Img_Arr[Index];
        }
        Game_Manager = FindObjectOfType<GameManager>();
        SetImage();
    }

    public void Next()
    {
        Index += 1;
        SetImage();
        SE.PlayAudio("Open");
    }

    public void Last()
    {
        Index -= 1;
        SetImage();
        SE.PlayAudio("Open");
    }

    public void SetImage()
    {
        // The arrows are hidden at each end so Index stays between 0 and the last sprite.
        if (Index<1)
        {
            Last_Btn.SetActive(false);
        }
        else
        {
            Last_Btn.SetActive(true);
        }
        if (Index>= Img_Arr.Length-1)
        {
            Next_Btn.SetActive(false);
        }
        else
        {
            Next_Btn.SetActive(true);
        }
        Title_txt.text = Title_Arr[Index];
        if (StoryIndex <= Index)
        {
            Img.sprite = Lock_Img;
            ChangeSceneBtn.interactable = false;
        }
        else
        {
            Img.sprite = Img_Arr[Index];
            ChangeSceneBtn.interactable = true;
        }
    }


    public void OpenPage()
    {
        Group.SetActive(true);
        if (Game_Manager)
        {
            Game_Manager.IsStop = true;
        }
        SE.PlayAudio("Open");
    }

    public void ClosePage()
    {
        Group.SetActive(false);
        if (Game_Manager)
        {
            Game_Manager.IsStop = false;
        }
        SE.PlayAudio("Close");
    }


    /// <summary>
    /// CurIndex and IsBack are set before the ad starts, so they are already in place whenever
    /// ChangeScene runs.
    /// </summary>
    public void ShowVideo()
    {
        SE.PlayAudio("Open");
        if (AdsVideo_Control.GetRewardAds())
        {
            StoryManager temp = FindObjectOfType<StoryManager>();
            temp.CurIndex = Index ;
            temp.IsBack = true;
            AdsVideo_Control.ShowRewardedAd(ChangeScene);
        }
        else
        {
            Sys_Dialog.ShowNoAdsDialog();
        }
    }
    /// <summary>
    /// Works like the parameterless version, but the story index comes from the caller instead of
    /// the current page.
    /// </summary>
    public void ShowVideo(int _Index)
    {
        SE.PlayAudio("Open");
        if (AdsVideo_Control.GetRewardAds())
        {
            StoryManager temp = FindObjectOfType<StoryManager>();
            temp.CurIndex = _Index;
            temp.IsBack = true;
            AdsVideo_Control.ShowRewardedAd(ChangeScene);
        }
        else
        {
            Sys_Dialog.ShowNoAdsDialog();
        }
    }

    public void ChangeScene()
    {
        SceneManager.LoadScene("Story");
    }
}
