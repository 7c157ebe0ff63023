/*
 * Pages through tutorial images and captions, then starts the game. Next and Last move Index, and
 * SetImage hides whichever arrow would step outside the arrays. StartGame hands off to the ready
 * countdown and decides whether the skip button is offered.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialPage : MonoBehaviour {

    public Image Img;
    public Sprite[] Tutorial_Arr;
    
    public Text Title_txt;
    public Text Start_txt;
    public Text txt;

    public string[] Tutorial_str_Arr;

    int Index;

    public GameObject Group;
    public GameObject Next_Btn;
    public GameObject Last_Btn;

    public GameManager Game_Manager;

    public GameObject Setup_Btn;
    public SetupPage Setup_Page;

    public GameObject Skip_Btn;

    public ReadyPage Ready_Page;

    GameSucessPage GameSucess_Page;

    AudioControl SE;

    private void Start()
    {
        Index = 0;
        SetImage();
        Title_txt.text = "玩法说明";
        Start_txt.text = "开始游戏";

        // These lookups replace any Game_Manager or Setup_Page reference set in the Inspector.
        Game_Manager = FindObjectOfType<GameManager>();
        GameSucess_Page = FindObjectOfType<GameSucessPage>();
        Setup_Page = FindObjectOfType<SetupPage>();
        SE = FindObjectOfType<AudioControl>();

        Group.SetActive(true);
    }

    public void Next()
    {
        Index++;
        SetImage();
        SE.PlayAudio("Open");
    }

    public void Last()
    {
        Index--;
        SetImage();
        SE.PlayAudio("Open");
    }

    /// <summary>
    /// Tutorial_str_Arr must be at least as long as Tutorial_Arr. With 3 pages, Index 0 hides Last
    /// and Index 2 hides Next, which keeps Index in range.
    /// </summary>
    public void SetImage()
    {
        if (Index < 1)
        {
            Last_Btn.SetActive(false);
        }
        else
        {
            Last_Btn.SetActive(true);
        }

        if (Index >= Tutorial_Arr.Length - 1)
        {
            Next_Btn.SetActive(false);
        }
        else
        {
            Next_Btn.SetActive(true);
        }

        //更换文字
        txt.text = Tutorial_str_Arr[Index];

        //更换图片
        Img.sprite = Tutorial_Arr[Index];
    }

    public void StartGame()
    {
        
        Group.SetActive(false);
        Ready_Page.SetReady(Game_Manager.StartGame);
        SE.PlayAudio("Open");
        SE.PlayAudio("Timer");

        Setup_Btn.SetActive(false);
        Setup_Page.gameObject.SetActive(false);

        //偷看故事结束没？
        int temp_index = PlayerPrefs.GetInt("StoryIndex");
        print("StoryIndex:" + temp_index);

        // PlayerPrefs.GetInt returns 0 when StoryIndex was never saved, so the skip button stays
        // hidden unless Target_Index is 0 or less.
        if (temp_index >= GameSucess_Page.Target_Index)
        {
            //偷看故事结束，可跳过
            Skip_Btn.gameObject.SetActive(true);
        }
        else
        {
            //偷吃故事没结束，无法跳过
            Skip_Btn.gameObject.SetActive(false);
        }

    }
}
