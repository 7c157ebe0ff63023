/*
 * Plays one story chapter as typed-out dialogue. Start parses the current chapter's JSON into
 * StoryData rows, shows the first row, then hides this object behind a StoryMask fade-in that
 * brings it back through StartStory. Update reveals Target_Str one character every speed seconds
 * and shows NextPoint when the line is complete. Skip either completes the line or moves Index on
 * through StoryJumpTo into GetNextStory. After the last row, the story fades out into OverStory,
 * which picks the next scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;

public class StoryPlayer : MonoBehaviour
{
    public Text Title_txt;
    float timer;
    public float speed;
    public Image view;
    public Text Dialog_Txt;
    public Text Name_Txt;

    private string Target_Str = string.Empty;
    private string Currnet_Str = string.Empty;

    public GameObject NextPoint;


    private int Str_Index;

    public StoryMask Story_Mask;
    StoryManager Story_Manager;
    ImageManager Image_Manager;



    int Index;

    public List<StoryData> TempStory_Data;
    

    LocalData Local_Data;
    BGMControl BGM_Control;
    AudioControl Audio_Control;


    private void Start()
    {
        Local_Data = FindObjectOfType<LocalData>();
        Story_Manager = FindObjectOfType<StoryManager>();
        Image_Manager = FindObjectOfType<ImageManager>();
        BGM_Control = FindObjectOfType<BGMControl>();
        Audio_Control = FindObjectOfType<AudioControl>();
        //閉鎖對話
        NextPoint.SetActive(false);
        //設置 Index
        TempStory_Data = JsonMapper.ToObject<List<StoryData>>(Story_Manager.GetCurStoryData().text);
        Index = 0;

        //初始化速度
        speed = 0.15f;

        //初始化 Target_Str
        Target_Str = string.Empty;

        //初始化對話框
        Dialog_Txt.text = Currnet_Str = string.Empty;

        //初始化 Str_Index
        Str_Index = 0;


        //設置標題
        Title_txt.text = Story_Manager.StoryTitle_Arr[Story_Manager.CurIndex];

        //初始化第一個故事
        GetNextStory();
       

        //初始化BGM
        BGM_Control.SetBGM(null);

        //啟動遮罩
        gameObject.SetActive(false);
        // While the player object is inactive, no typing or Skip can happen; that lasts until the
        // fade-in finishes and StartStory reactivates it.
        Story_Mask.FadeIn(StartStory);
    }

    public void StartStory()
    {
        Story_Mask.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void OverStory()
    {

        // IsBack marks a replay. It is cleared here so the next run counts as progress again.
        if (Story_Manager.IsBack)
        {
            Story_Manager.IsBack = false;
            BGM_Control.SetBGM("Jingle_Bells_7");
            SceneManager.LoadScene("Main");

        }
        else
        {
            // GetNextStory has already incremented Cur_Level. A chapter finished at level 6
            // reaches 7 here and loads End; at level 5 it reaches 6 and loads GameBefore.
            if (Local_Data.Cur_Level < 7)
            {
                //不是最後章節
                SceneManager.LoadScene("GameBefore");
            }
            else
            {
                //最後章節
                SceneManager.LoadScene("End");
                print("進入最終回憶錄");
            }
        }
    }

    private void Update()
    {
        timer += Time.deltaTime;

        //一個一個字顯示(根據速度)
        if (timer >= speed)
        {

            if (Str_Index < Target_Str.Length)
            {
                //當句子為顯示完時
                //顯示下一個字
                Currnet_Str += Target_Str[Str_Index];
                Dialog_Txt.text = Currnet_Str;
                Str_Index++;

                timer = 0;

                Audio_Control.PlayAudio("Talk");
            }
            else
            {
                // timer is not reset here, so this runs every frame once the line is complete. If
                // the new row keeps the old text, NextPoint reappears right after StoryJumpTo
                // hides it.
                NextPoint.SetActive(true);
            }



        }

    }

    /// <summary>
    /// 按下跳過時
    /// </summary>
    public void Skip()
    {
        //防呆
        if (!enabled)
        {
            // GetNextStory disables this component after the last row, so presses during the
            // closing fade cannot move Index further.
            return;
        }

            //拿到目前顯示進度
        if (Str_Index < Target_Str.Length)
        {
            // Moving Str_Index to the end stops Update from appending. Currnet_Str stays partial
            // until a row with new text resets it.
            Dialog_Txt.text = Target_Str;
            Str_Index = Target_Str.Length;
            NextPoint.SetActive(true);
        }
        else
        {
            Index++;
            StoryJumpTo(Index);
        }
        

        
    }

    public void StoryJumpTo(int _Index)
    {
        //跳轉到指定故事
        NextPoint.SetActive(false);
        Index = _Index;
        GetNextStory();
    }




    #region Config



    private void GetNextStory()
    {
        if (Index >= TempStory_Data.Count)
        {
            //故事結束
            print("StoryOver");
            // A normal run records the finished chapter and advances the level: level 3 becomes
            // CurIndex 3 and Cur_Level 4. Replays change neither.
            if (!Story_Manager.IsBack)
            {
                Story_Manager.CurIndex = Local_Data.Cur_Level;
                Local_Data.Cur_Level++;
            }
            

            Story_Mask.FadeOut(OverStory);
            enabled = false;

        }
        else
        {
            //BGM
            if (!TempStory_Data[Index].BGM.Equals("n"))
            {
                // In every column, "n" keeps the current state. For BGM and SE, "-1" is skipped
                // too; for view it hides the background, and for name it clears the name.
                if (!TempStory_Data[Index].BGM.Equals("-1"))
                {
                    BGM_Control.SetBGM(TempStory_Data[Index].BGM);
                }
            }

            //SE
            if (!TempStory_Data[Index].SE.Equals("n"))
            {
                if (!TempStory_Data[Index].SE.Equals("-1"))
                {
                    Audio_Control.PlayAudio(TempStory_Data[Index].SE);
                }
            }

            

            //background
            if (!TempStory_Data[Index].view.Equals("n"))
            {
                if (TempStory_Data[Index].view.Equals("-1"))
                {
                    view.gameObject.SetActive(false);
                }
                else
                {
                    view.gameObject.SetActive(true);
                    view.sprite = Image_Manager.GetStoryPic(TempStory_Data[Index].view);
                }
                
            }

            //Dialog
            if (!TempStory_Data[Index].text.Equals("n"))
            {
                // New text restarts typing from its first character. With "n", Str_Index stays at
                // the end of the old line, so the row can be skipped at once.
                Currnet_Str = string.Empty;
                Str_Index = 0;
                Target_Str = TempStory_Data[Index].text;
            }

            //Name
            if (!TempStory_Data[Index].name.Equals("n"))
            {
                if (TempStory_Data[Index].name.Equals("-1"))
                {
                    Name_Txt.text = string.Empty;
                }
                else
                {
                    Name_Txt.text = "【" + TempStory_Data[Index].name + "】";
                }
                
            }

        }
    }

   

    #endregion
}
