/*
 * Shows the game over panel with its texts, plays the failure sound and counts the attempt in
 * LocalData. PlayAgain reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameOverPage : MonoBehaviour
{
    public LocalData Local_Data;
    public GameObject Group;

    public string Info_str;
    public Text Title_txt;
    public Text Info_txt;
    public Text Again_txt;

    AudioControl SE;

    public void Start()
    {
        Local_Data = FindObjectOfType<LocalData>();
        SE = FindObjectOfType<AudioControl>();

        Title_txt.text = "游戏结束";
        Again_txt.text = "再次挑战";
    }

    public void OpenPage()
    {
        Group.SetActive(true);
        SE.PlayAudio("Fail");
        // Each opening adds one play to the saved count.
        Local_Data.AddPlayNum();
        
    }
    public void ClosePage()
    {
        Group.SetActive(false);
    }

    public void PlayAgain()
    {
        // Reloading by name restarts the minigame from its scene's starting state.
        Application.LoadLevel(Application.loadedLevelName);
    }
}
