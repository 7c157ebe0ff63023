/*
 * Plays the mini-game scenes through text commands and checks what the scripts visibly do: scores,
 * sprites, one-shot sounds, animator triggers and shown groups. The scene tests open a scene,
 * drive it with commands such as press, tap, wait and swipe, and read state back through the
 * helpers imported statically from World, so every check depends on how many frames those commands
 * run. The JumpGame test instead resets Engine and builds a single object by hand to call the face
 * thresholds directly.
 */
using System.Globalization;
using UnityEngine;
using Xunit;
using static World;

public class GameTests
{
    static void Tap(Vector3 _Pos)
    {
        // The invariant culture keeps a dot as the decimal separator whatever the machine locale,
        // so x = 1.5 always gives "tap 1.5 0" and never "tap 1,5 0".
        Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", _Pos.x, _Pos.y));
    }

    [Fact]
    public void ClickGame_taps_take_the_oldest_item_and_stack_over_items()
    {
        Open("ClickGame");
        Do("press Start", "wait 5");
        GameManager manager = Get<GameManager>();
        ClickGame.ItemGenerator generator = Get<ClickGame.ItemGenerator>();
        ClickGame.OverItemManager overItem = Get<ClickGame.OverItemManager>();
        Assert.NotEmpty(generator.Item_List);
        Assert.True(manager.Max_Score > 10);

        ClickGame.Item oldest = generator.Item_List[0];
        Tap(Vector3.zero);
        Assert.False(oldest.gameObject.activeSelf);
        Assert.DoesNotContain(oldest, generator.Item_List);
        Assert.Equal(1, manager.Cur_Score);
        Assert.Equal("Player_1", Sprite("Player"));
        Assert.Equal("Click", Audio("AudioControl").LastOneShot.name);
        Assert.Equal("1/" + manager.Max_Score, Text("ProgressText"));
        // The first stacked over item must sit at y = -4 + 0.11 = -3.89, compared to three decimal
        // places to allow for float rounding.
        Assert.Equal(-4 + 0.11f, overItem.OverItem_List[0].transform.position.y, 3);

        // A full stack of five moves on to the next position
        for (int i = 0; i < 6; i++)
        {
            Tap(Vector3.zero);
        }
        Assert.Equal(1, overItem.Index);
        Assert.Equal(-1f, overItem.OverItem_List[0].transform.position.x);

        // The scene's time is enough to win the round
        for (int i = 0; i < 1500 && !Shown("SucessGroup"); i++)
        {
            Do("tap 0 0", "wait 0.04");
        }
        Assert.True(Shown("SucessGroup"));
        Assert.True(Get<GameTimer>().Timer > 0);
    }

    [Fact]
    public void CollectGame_walks_to_a_tapped_item_and_collects_it()
    {
        Open("CollectGame");
        Do("press Start", "wait 3.1");
        GameManager manager = Get<GameManager>();
        CollectGame.Item item = Get<CollectGame.Item>();

        // Paused by the diary: a tap does nothing
        Do("press Diary");
        // The diary is open, so this tap must leave the item unselected; the same tap after
        // DiaryClose below selects it.
        Tap(item.transform.position);
        Assert.False(item.IsSelect);
        Do("press DiaryClose");

        Tap(item.transform.position);
        Assert.True(item.IsSelect);
        Assert.Equal(0.5f, item.Img.color.a);
        Assert.Equal("Select", item.Anim.LastTrigger);
        Until(() => manager.Cur_Score == 1);
        Assert.False(item.gameObject.activeSelf);
        Assert.True(item.Item_Effect.gameObject.activeSelf);
        Assert.Equal("Get", Audio("AudioControl").LastOneShot.name);
        Assert.Equal("Get", Trigger("Player"));
        Assert.False(Shown("Milestone_0"));

        // Each round waits for a fresh unselected item before tapping it; the lambda reads score
        // while Until runs within the same iteration, so it sees that round's value, 2 and then 3.
        for (int score = 2; score <= 3; score++)
        {
            Until(() => Get<CollectGame.Item>() && !Get<CollectGame.Item>().IsSelect);
            Tap(Get<CollectGame.Item>().transform.position);
            Until(() => manager.Cur_Score == score);
        }
        // A score of 3 must show the first milestone but not yet the second.
        Assert.True(Shown("Milestone_0"));
        Assert.False(Shown("Milestone_1"));
    }

    /// <summary>
    /// Indexed by the digit taken from NpcA's trigger; entry (move + 1) % 4 is always a different
    /// one, used as the wrong swipe, e.g. move 3 gives entry 0.
    /// </summary>
    static readonly string[] Swipe = { "swipe 0 0 0 2", "swipe 0 0 0 -2", "swipe 0 0 -2 0", "swipe 0 0 2 0" };

    // Waits for NPC B's move, then swipes that many frames after it: the up frame is judged
    static string Dance(int _Frames, bool _Right = true)
    {
        Until(() => Trigger("NpcB") != null && Trigger("NpcB").StartsWith("Dance_"), 8);
        // Index 6 is the first character after "Dance_", so "Dance_2" gives '2' - '0' = 2.
        int move = Trigger("NpcA")[6] - '0';
        // Dance(21) waits 19 steps of 0.02 s, that is 0.38 s of game time, before it swipes.
        Do("wait " + (_Frames - 2) * 0.02f);
        Do(Swipe[_Right ? move : (move + 1) % 4]);
        // The judge sprite is read right after the swipe, before NpcB goes back to Idle.
        string judge = Sprite("Judge");
        Until(() => Trigger("NpcB") == "Idle", 1);
        return judge;
    }

    [Fact]
    public void DanceGame_scores_swipes_on_the_beat_and_fails_on_a_wrong_one()
    {
        Open("DanceGame");
        Do("press Start");
        GameManager manager = Get<GameManager>();
        // Swiping later after the move lowers the grade: 21 frames gives Perfect, 24 Cool and 28
        // Good.
        Assert.Equal("Perfect", Dance(21));
        Assert.Equal("O", Audio("AudioControl").LastOneShot.name);
        Assert.Equal("Cool", Dance(24));
        Assert.Equal("Good", Dance(28));
        // Six calls here bring the count to nine after the three above, and the one at 1058 makes
        // the ten that Cur_Score must reach.
        for (int i = 3; i < 9; i++)
        {
            Dance(20);
        }
        Assert.True(Get<DanceGame.DanceGameManager>().Audience_Anim.enabled);
        Assert.StartsWith("Arrow_", Sprite("NpcAEffect"));
        Dance(20);
        Assert.Equal(10, manager.Cur_Score);
        Do("wait 4");
        Assert.True(Shown("SucessGroup"));

        // A wrong swipe, then no swipe at all
        Open("DanceGame");
        Do("press Start");
        Assert.Equal("Bad", Dance(21, false));
        Assert.Equal("X", Audio("AudioControl").LastOneShot.name);
        Assert.False(Get<DanceGame.DanceGameManager>().Bgm.enabled);
        Do("wait 1");
        Assert.True(Shown("OverGroup"));

        Open("DanceGame");
        Do("press Start");
        // With no swipe at all, 0.7 s after NpcB moves the judge must already read Bad.
        Until(() => Trigger("NpcB") != null, 8);
        Do("wait 0.7");
        Assert.Equal("Bad", Sprite("Judge"));
        Assert.Equal("Blue", Trigger("Player"));
    }

    [Fact]
    public void JumpGame_face_follows_the_progress_thresholds()
    {
        // Reset clears every object and coroutine, so only the player built here exists; with no
        // Frame or Load call, Engine never runs its pending Starts, so Start never runs in this
        // test.
        Engine.Reset();
        // AddComponent runs Awake at once, before any of the fields below are set.
        JumpGame.PlayerControl player = new GameObject("Player").AddComponent<JumpGame.PlayerControl>();
        player.Player = player.gameObject.AddComponent<SpriteRenderer>();
        player.Img_Arr = new[] { new Sprite { name = "Face_0" }, new Sprite { name = "Face_1" }, new Sprite { name = "Face_2" } };
        player.Target_Arr = new[] { 0.3f, 0.6f, 0.9f };
        player.Fail_Img = new Sprite { name = "Fail" };

        // 0.2 is below the first threshold, so no face is set; 0.3 equals the first threshold and
        // already counts as reached.
        player.TargetTest(0.2f);
        Assert.Null(player.Player.sprite);
        player.TargetTest(0.3f);
        Assert.Equal("Face_0", player.Player.sprite.name);
        player.TargetTest(0.5f);
        Assert.Equal("Face_0", player.Player.sprite.name);
        // After 0.6 and 0.9 the third face shows, and 1.0, past the last threshold, keeps it.
        player.TargetTest(0.6f);
        player.TargetTest(0.9f);
        Assert.Equal("Face_2", player.Player.sprite.name);
        player.TargetTest(1f);
        Assert.Equal("Face_2", player.Player.sprite.name);
        // Fail replaces the current face with the fail sprite.
        player.Fail();
        Assert.Equal("Fail", player.Player.sprite.name);
    }
}
