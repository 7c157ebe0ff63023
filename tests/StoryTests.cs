/*
 * Drives the Story scene: the title card, the fades of StoryMask, and StoryPlayer's typed lines
 * and per-entry view, name, sound and music changes. The tests check the two exits the scene takes
 * at the end, to GameBefore with the level raised or back to Main when the chapter was replayed
 * from the diary. StartChapter is shared by the tests and assumes the Story scene was just opened.
 */
using UnityEngine;
using Xunit;
using static World;

public class StoryTests
{
    // Title card, fade out, then the player fades in
    static StoryPlayer StartChapter()
    {
        // A press during the first fade does not skip to the player. Only the press after 1.1 s,
        // followed by two more 1.1 s fades, hides the title and shows the player.
        Do("press TitleNext");
        Assert.False(Shown("StoryPlayer"));
        Do("wait 1.1", "press TitleNext", "wait 1.1");
        Assert.False(Shown("StoryTitle"));
        Do("wait 1.1");
        return Get<StoryPlayer>();
    }

    [Fact]
    public void Chapter_types_its_lines_follows_the_entries_and_levels_up()
    {
        Open("Story");
        Assert.Equal("3岁的圣诞节", Text("TitleText"));
        Assert.Equal("TitleBg_0", Sprite("TitleBg"));
        StoryPlayer player = StartChapter();
        Assert.Equal("3岁的圣诞节", Text("StoryTitleText"));
        Assert.Equal("Tree", Sprite("View"));
        Assert.Equal("Silent_Night", Audio("BGMControl").clip.name);
        string line = "三岁那年的圣诞夜，客厅里亮着一棵大大的圣诞树。";
        string typed = Text("DialogText");
        // The line is still being typed, so the shown text must be a strict, nonempty prefix of
        // the full line.
        Assert.True(typed.Length > 0 && typed.Length < line.Length && line.StartsWith(typed));
        Assert.False(Shown("NextPoint"));

        // Skip completes the line, then advances
        Do("press DialogNext");
        Assert.Equal(line, Text("DialogText"));
        Assert.True(Shown("NextPoint"));
        Do("press DialogNext");
        Assert.Equal("【妈妈】", Text("NameText"));
        Assert.Equal("Open", Audio("AudioControl").LastOneShot.name);
        // The 2.5 s wait lets the next line finish typing while view and music stay unchanged.
        Do("wait 2.5");
        Assert.Equal("快来看，树下有你的礼物哦！", Text("DialogText"));
        Assert.Equal("Tree", Sprite("View"));
        Assert.Equal("Silent_Night", Audio("BGMControl").clip.name);

        // "n" keeps the line and the name while the view changes
        Do("press DialogNext", "wait 1");
        Assert.Equal("Gift", Sprite("View"));
        Assert.Equal("快来看，树下有你的礼物哦！", Text("DialogText"));
        Assert.Equal("【妈妈】", Text("NameText"));

        // "-1" hides the view and clears the name; for BGM it changes nothing
        Do("press DialogNext");
        Assert.False(Shown("View"));
        Assert.Equal(string.Empty, Text("NameText"));
        Assert.Equal("Get", Audio("AudioControl").LastOneShot.name);
        Assert.Equal("Silent_Night", Audio("BGMControl").clip.name);

        // Two more presses end the entries and disable the player; one more press and a 1.1 s fade
        // load GameBefore with Cur_Level raised to 2.
        Do("press DialogNext", "press DialogNext");
        Assert.False(player.enabled);
        Do("press DialogNext", "wait 1.1");
        Assert.Equal("GameBefore", Application.loadedLevelName);
        Assert.Equal(2, Get<LocalData>().Cur_Level);
        Assert.Equal(1, Get<StoryManager>().CurIndex);
    }

    [Fact]
    public void A_fade_callback_can_start_the_next_fade()
    {
        Open("Story");
        StoryMask mask = Get<StoryMask>();
        int ends = 0;
        // The FadeOut callback starts FadeIn, so 1.1 s later the mask is still enabled and
        // blocking raycasts instead of closing. The inner callback runs once, after the second
        // fade, and then the mask disables itself.
        mask.FadeOut(() => mask.FadeIn(() => ends++));
        Do("wait 1.1");
        Assert.True(mask.enabled && mask.Mask.raycastTarget);
        Do("wait 1");
        Assert.Equal(1, ends);
        Assert.False(mask.enabled);
    }

    [Fact]
    public void Replay_from_the_diary_returns_to_Main_without_levelling_up()
    {
        Open("Main", 1);
        Do("press Diary", "press DiaryReplay", "wait 0.02");
        Assert.Equal("Story", Application.loadedLevelName);
        // IsBack is set when Story is entered from the diary, and the test expects it cleared
        // again once Main is back.
        Assert.True(Get<StoryManager>().IsBack);
        StoryPlayer player = StartChapter();
        // Up to 20 presses, stopping once the player disables itself, are enough to end the
        // chapter.
        for (int i = 0; i < 20 && player.enabled; i++)
        {
            Do("press DialogNext");
        }
        Do("wait 1.1");
        Assert.Equal("Main", Application.loadedLevelName);
        // With StoryIndex 1, the level stays at 1 after a replay.
        Assert.Equal(1, Get<LocalData>().Cur_Level);
        Assert.False(Get<StoryManager>().IsBack);
    }
}
