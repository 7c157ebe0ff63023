/*
 * Shows the success panel. ChangeToStory then unlocks story progress and loads the Story scene.
 * Target_Index is this stage's story number, used both as the unlock level and to pick which story
 * opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameSucessPage : MonoBehaviour
{
    public int Target_Index;
    public GameObject Group;

    public AudioControl SE;

    public Text Title_txt;
    public Text Info_txt;
    public Text Again_txt;

    public void Start()
    {
        SE = FindObjectOfType<AudioControl>();

        Title_txt.text = "任务达成";
        Again_txt.text = "进入剧情";
    }

    public void PlaySucessSE()
    {
        SE.PlayAudio("Sucess");
    }

    public void OpenPage()
    {
        Group.SetActive(true);
    }

    public void ClosePage()
    {
        Group.SetActive(false);
    }

    public void ChangeToStory()
    {
        StoryManager temp = FindObjectOfType<StoryManager>();//在進入Story場景時抓他
        // Story indices are zero-based here, so Target_Index 3 opens story 2.
        temp.CurIndex = Target_Index - 1;
        //打開下一個Story(上階段完成)
        if (PlayerPrefs.GetInt("StoryIndex") < Target_Index)
        {
            // The saved value is only ever raised, so replaying an earlier stage never relocks
            // later diary pages.
            PlayerPrefs.SetInt("StoryIndex", Target_Index);
            print("StoryIndex save:" + Target_Index);//測試
        }
        Application.LoadLevel("Story");
        SE.PlayAudio("Close");
    }
}
