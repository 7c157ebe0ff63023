/*
 * Covers one mini-game round from tutorial to result, using the scene helpers from World. Tutorial
 * pages and the Start button lead to a three-second countdown before GameManager.GameStart is set,
 * while GameTimer counts down from 60. The tests then reach either end of a round, a timer run-out
 * or a maximum score, and check what each leaves behind: sounds, PlayerPrefs counters, the next
 * scene loaded, and GameManager ignoring calls once the round is over.
 */
using UnityEngine;
using Xunit;
using static World;

public class RoundTests
{
    [Fact]
    public void Tutorial_pages_then_countdown_then_the_game_runs()
    {
        Open("ClickGame");
        GameManager manager = Get<GameManager>();
        GameTimer timer = Get<GameTimer>();
        Assert.Equal("礼物会一个接一个送来", Text("TutorialText"));
        Assert.False(Shown("TutorialLast"));
        // Two forward presses reach Tutorial_2, the last page, where the forward button hides and
        // the back button shows.
        Do("press TutorialNext", "press TutorialNext");
        Assert.Equal("Tutorial_2", Sprite("TutorialImg"));
        Assert.True(Shown("TutorialLast"));
        Assert.False(Shown("TutorialNext"));
        Do("press TutorialLast");
        Assert.Equal("点击屏幕，收下最前面的礼物", Text("TutorialText"));
        Assert.True(Shown("TutorialNext"));

        Do("press Start");
        Assert.False(Shown("TutorialGroup"));
        Assert.False(Shown("Setup"));
        Assert.False(Shown("Skip"));
        Assert.Equal("3", Text("ReadyText"));
        // The countdown shows "1" at 2.5 s but the game has not started and the timer still reads
        // 60; it starts by 3.1 s.
        Do("wait 2.5");
        Assert.Equal("1", Text("ReadyText"));
        Assert.False(manager.GameStart);
        Assert.Equal(60, timer.Timer);
        Do("wait 0.6");
        Assert.True(manager.GameStart);
        Assert.False(Shown("ReadyGroup"));
        Assert.True(timer.Timer < 60);

        // Once its chapter was seen, Skip shows and wins the round
        Open("ClickGame", 1);
        Do("press Start");
        Assert.True(Shown("Skip"));
        Do("press Skip");
        Assert.True(Shown("SucessGroup"));
    }

    [Fact]
    public void Timer_out_ends_the_round_and_PlayAgain_reloads_it()
    {
        Open("ClickGame");
        // 3.1 s of countdown plus the 60 s timer give 63.1 s, when the timer text reaches "00".
        // The game-over page follows about 1.5 s later.
        Do("press Start", "wait 63.1");
        Assert.Equal("00", Text("TimerText"));
        Assert.False(Shown("OverGroup"));
        Do("wait 1.5");
        Assert.True(Shown("OverGroup"));
        Assert.Equal("游戏结束", Text("OverTitle"));
        Assert.Equal("Fail", Audio("AudioControl").LastOneShot.name);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayNum"));

        GameManager old = Get<GameManager>();
        // One short wait lets the reload finish, so a new GameManager instance and a fresh
        // tutorial show that the round was rebuilt, not reset.
        Do("press PlayAgain", "wait 0.02");
        Assert.Equal("ClickGame", Application.loadedLevelName);
        Assert.NotSame(old, Get<GameManager>());
        Assert.True(Shown("TutorialGroup"));
        Assert.Equal(60, Get<GameTimer>().Timer);
    }

    [Fact]
    public void Max_score_wins_and_ChangeToStory_opens_the_chapter()
    {
        Open("CollectGame");
        Do("press Start", "wait 3.1");
        GameManager manager = Get<GameManager>();
        // Adding the whole Max_Score at once triggers the win effect at once; the success page
        // follows after a delay.
        manager.AddScore(manager.Max_Score);
        Assert.True(Shown("SucessEffect"));
        Assert.Equal("Sucess", Audio("AudioControl").LastOneShot.name);
        Do("wait 0.8");
        Assert.True(Shown("SucessGroup"));
        Assert.True(manager.IsStop);

        Do("press ToStory", "wait 0.02");
        Assert.Equal("Story", Application.loadedLevelName);
        // The test expects StoryIndex 2 and CurIndex 1 after winning CollectGame from a fresh
        // save, with the matching chapter title on the card.
        Assert.Equal(2, PlayerPrefs.GetInt("StoryIndex"));
        Assert.Equal(1, Get<StoryManager>().CurIndex);
        Assert.Equal("9岁的圣诞节", Text("TitleText"));
    }

    [Fact]
    public void Score_clamps_success_comes_once_and_a_late_game_over_is_ignored()
    {
        Open("DanceGame");
        GameManager manager = Get<GameManager>();
        GameSucessPage sucess = Get<GameSucessPage>();
        // Score is clamped to 0..Max_Score: -3 gives 0 and 25 gives 10, the maximum shown as
        // "0/10", with the bar fully filled.
        manager.AddScore(-3);
        Assert.Equal(0, manager.Cur_Score);
        Assert.Equal("0/10", Text("ProgressText"));
        manager.AddScore(25);
        Assert.Equal(10, manager.Cur_Score);
        Assert.Equal(1f, GameObject.Find("ProgressBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
        Do("wait 0.8");
        Assert.True(Shown("SucessGroup"));

        // After the success page is closed, the test expects a later AddScore and GameOver to show
        // no page and leave PlayNum unrecorded.
        sucess.ClosePage();
        manager.AddScore(1);
        manager.GameOver();
        Do("wait 2");
        Assert.False(Shown("SucessGroup"));
        Assert.False(Shown("OverGroup"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayNum"));
    }
}
