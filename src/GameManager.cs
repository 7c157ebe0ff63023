/*
 * Holds one minigame's score, pause flag and end state. AddScore clamps the score, updates the
 * progress bar and, the first time the score reaches Max_Score, schedules the success page.
 * GameOver schedules the failure page unless success already happened. Both endings set IsStop,
 * which other scripts poll to freeze. Start shows the initial score, pauses the game and chooses
 * whether music starts now or with StartGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 遊戲管理
/// </summary>
/// 
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// IsSucess is set once the score is full; it blocks repeat success handling and any later game
    /// over.
    /// </summary>
    public bool IsSucess;
    public bool StartBgm;
    public bool GameStart;
    /// <summary>
    /// Other scripts poll IsStop and skip their update while it is true.
    /// </summary>
    public bool IsStop;
    public int Cur_Score;
    public int Max_Score;
    public GameProgress Game_Progress;


    public GameSucessPage GameSucess_Page;
    public GameOverPage GameOver_Page;

    BGMControl Bgm;
    public string BgmName;

    public GameObject SucessEffect;

    public void Start()
    {
        Bgm = FindObjectOfType<BGMControl>();
        // Adding zero just pushes the current score to the progress display.
        AddScore(0);
        StopGame();
        // With StartBgm off, music is cleared here and begins in StartGame.
        if (StartBgm)
        {
            Bgm.SetBGM(BgmName);
        }
        else
        {
            Bgm.SetBGM(null);
        }
        IsSucess = false;
        GameStart = false;
    }

    public void StartGame()
    {
        IsStop = false;
        GameStart = true;
        if (!StartBgm)
        {
            Bgm.SetBGM(BgmName);
        }
    }

    public void StopGame()
    {
        IsStop = true;
    }

    public void AddScore(int _Value)
    {
        Cur_Score += _Value;
        // For example, with Max_Score 10 and a score of 9, adding 1 gives 10/10 and progress 1, so
        // success is scheduled 0.75 s later.
        Cur_Score = Mathf.Clamp(Cur_Score, 0, Max_Score);
        float proessValue = (float)Cur_Score / Max_Score;
        string temp_txt = string.Empty + Cur_Score + "/" + Max_Score;
        Game_Progress.SetProgress(proessValue, temp_txt);
        if (proessValue>=1)
        {
            if (IsSucess)
            {
                return;
            }
            IsSucess = true;
            SucessEffect.SetActive(true);
            GameSucess_Page.PlaySucessSE();
            StartCoroutine(DelayGameScuess(0.75f));
        }
    }
    /// <summary>
    /// Works like the other overload, but with a caller-chosen delay and without the success effect
    /// or sound.
    /// </summary>
    public void AddScore(int _Value,float _Delay)
    {
        Cur_Score += _Value;
        Cur_Score = Mathf.Clamp(Cur_Score, 0, Max_Score);
        float proessValue = (float)Cur_Score / Max_Score;
        string temp_txt = string.Empty + Cur_Score + "/" + Max_Score;
        Game_Progress.SetProgress(proessValue, temp_txt);
        if (proessValue >= 1)
        {
            if (IsSucess)
            {
                return;
            }
            IsSucess = true;
            StartCoroutine(DelayGameScuess(_Delay));
        }
    }
    public void AddMaxScore(int _Value)
    {
        // Growth is skipped once Max_Score reaches 200, and the score is not re-clamped here.
        if (Max_Score<200)
        {
            Max_Score += _Value;
            float proessValue = (float)Cur_Score / Max_Score;
            string temp_txt = string.Empty + Cur_Score + "/" + Max_Score;
            Game_Progress.SetProgress(proessValue, temp_txt);
        }
    }

    IEnumerator DelayGameScuess(float WaitTime)
    {
        yield return new WaitForSeconds(WaitTime);
        GameScuess();
    }
    public void GameScuess()
    {
        GameSucess_Page.OpenPage();
        // Pausing here, after the delay, keeps play running until the page appears.
        StopGame();
    }

    IEnumerator DelayGameOver(float WaitTime)
    {
        yield return new WaitForSeconds(WaitTime);
        GameOver_Page.OpenPage();
    }

    public void GameOver(float _Delay)
    {
        if (IsSucess)
        {
            return;
        }
        StartCoroutine(DelayGameOver(_Delay));
        // Unlike success, play stops at once while the page waits for its delay.
        StopGame();
    }
    public void GameOver()
    {
        if (IsSucess)
        {
            return;
        }
        StartCoroutine(DelayGameOver(1.5f));
        StopGame();
    }
}
