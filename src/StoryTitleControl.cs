/*
 * Shows the chapter title card with the background and era text for StoryManager.CurIndex. Once
 * the fade-in ends, NextBtn is enabled; StartStory fades out into the story player.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryTitleControl : MonoBehaviour {

    StoryManager Story_Manager;
    public GameObject Player_Obj;

    public Sprite[] Bg_Arr;
    public Image Bg;

    //年代背景
    public Text Tile_txt;

    public Button NextBtn;

    BGMControl Bgm;
    AudioControl SE;

    public StoryMask Story_Mask;


    private void Start()
    {
        Story_Manager = FindObjectOfType<StoryManager>();
        Bgm = FindObjectOfType<BGMControl>();
        SE = FindObjectOfType<AudioControl>();

        Bgm.SetBGM(null);
        SE.PlayAudio("blackout5");

        // CurIndex must be a valid index into both Bg_Arr and StoryTitle_Arr.
        int index = Story_Manager.CurIndex;

        //改變背景圖
        Bg.sprite = Bg_Arr[index];

        //改變年代
        Tile_txt.text = Story_Manager.StoryTitle_Arr[index];

        //啟動遮罩
        Story_Mask.FadeIn(StartTitle);
        
        enabled = false;
    }

    public void StartTitle()
    {
        NextBtn.interactable = true;
    }

    public void OverTitle()
    {
        gameObject.SetActive(false);
        Player_Obj.SetActive(true);


        Story_Mask.gameObject.SetActive(false);
    }

    public void StartStory()
    {
        // The button is locked before the fade so a second press cannot start another one.
        NextBtn.interactable = false;
        Story_Mask.FadeOut(OverTitle);
    }



}
