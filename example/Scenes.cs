/*
 * Builds every scene in code. Register maps each scene name to a builder. Each builder creates
 * GameObjects through the Obj, Add, Art and Btn helpers, fills the public fields the game scripts
 * read and hooks button clicks to their methods. Blank Sprites carry only a name, so Show prints
 * which art each object would display. The three game scenes share Round, which adds sound, the
 * camera, GameManager, the result, ready, setup and tutorial pages, an optional timer and the
 * diary, dialog and ad objects, then returns the GameManager for the scene's own objects. Order
 * matters wherever a step looks up an object built earlier.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using UnityEngine.Events;
using SonicBloom.Koreo;

/// <summary>
/// Builds each scene in code, with the values the editor would have set. Art is blank named sprites.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The keys are the names Program.Open passes to Engine.Load, such as the default "Main" or
        // the first command-line argument; calling Register again only overwrites the same
        // entries.
        Engine.Scenes["Main"] = MainScene;
        Engine.Scenes["Story"] = StoryScene;
        Engine.Scenes["ClickGame"] = ClickScene;
        Engine.Scenes["CollectGame"] = CollectScene;
        Engine.Scenes["DanceGame"] = DanceScene;
    }

    #region 工具
    static GameObject Obj(string _Name, GameObject _Parent = null, bool _Active = true)
    {
        GameObject obj = new GameObject(_Name);
        // A null parent leaves the object at the root; _Active false creates it already inactive,
        // which hides it and its children until a script activates it.
        obj.transform.SetParent(_Parent ? _Parent.transform : null);
        obj.SetActive(_Active);
        return obj;
    }

    static T Add<T>(string _Name, GameObject _Parent = null, bool _Active = true) where T : Component, new()
    {
        // Each call makes a new object that holds only component T; callers add further components
        // to its gameObject.
        return Obj(_Name, _Parent, _Active).AddComponent<T>();
    }

    static Sprite[] Sprites(params string[] _Names)
    {
        // Each name gives a fresh blank Sprite, so two calls with the same name make distinct
        // assets.
        return _Names.Select(n => new Sprite { name = n }).ToArray();
    }

    static Sprite[] Sprites(string _Prefix, int _Count)
    {
        // Names run from 0 to _Count - 1: Sprites("Gift_", 3) gives Gift_0, Gift_1 and Gift_2.
        return Sprites(Enumerable.Range(0, _Count).Select(i => _Prefix + i).ToArray());
    }

    // A sprite named after its object
    static SpriteRenderer Art(string _Name, GameObject _Parent, float _X, float _Y, bool _Active = true)
    {
        // The sprite takes the object's own name, so Show prints, for example, sprite=Gift for the
        // object Gift.
        SpriteRenderer img = Add<SpriteRenderer>(_Name, _Parent, _Active);
        img.sprite = Sprites(_Name)[0];
        img.transform.position = new Vector3(_X, _Y, 0);
        return img;
    }

    static Text Txt(string _Name, GameObject _Parent)
    {
        return Add<Text>(_Name, _Parent);
    }

    // A UI button; a child Text for the buttons whose label a script sets
    static Button Btn(string _Name, GameObject _Parent, UnityAction _Click, bool _Label = false)
    {
        // The Button shares its object with an Image, so Show lists it with image, fill, alpha and
        // interactable values.
        Button btn = Add<Image>(_Name, _Parent).gameObject.AddComponent<Button>();
        // A null click adds no listener.
        if (_Click != null)
        {
            btn.onClick.AddListener(_Click);
        }
        if (_Label)
        {
            // The label is a child named after the button, such as OKText, which Round later
            // reaches with GetComponentInChildren<Text>.
            Txt(_Name + "Text", btn.gameObject);
        }
        return btn;
    }
    #endregion

    // Other Starts call these, so they come first
    static void Sound()
    {
        // Each control gets its own object and AudioSource. Round later finds both by type, and
        // DanceScene finds BGMControl by name.
        Add<AudioSource>("AudioControl").gameObject.AddComponent<AudioControl>();
        Add<AudioSource>("BGMControl").gameObject.AddComponent<BGMControl>();
    }

    static void Diary()
    {
        DiaryPage diary = Add<DiaryPage>("DiaryPage");
        // The Diary button sits on the DiaryPage root, outside the group, so it stays in the
        // active scene while the page is closed.
        Btn("Diary", diary.gameObject, diary.OpenPage);
        // The group starts inactive, so its contents stay hidden until a script activates it.
        diary.Group = Obj("DiaryGroup", diary.gameObject, false);
        diary.Img = Add<Image>("DiaryImg", diary.Group);
        diary.Lock_Img = Sprites("Lock")[0];
        diary.Title_txt = Txt("DiaryTitle", diary.Group);
        diary.Next_Btn = Btn("DiaryNext", diary.Group, diary.Next).gameObject;
        diary.Last_Btn = Btn("DiaryLast", diary.Group, diary.Last).gameObject;
        diary.ChangeSceneBtn = Btn("DiaryReplay", diary.Group, diary.ShowVideo);
        Btn("DiaryClose", diary.Group, diary.ClosePage);
    }

    // SysDialog wires its own buttons
    static void Dialog()
    {
        SysDialog dialog = Add<SysDialog>("SysDialog");
        dialog.Group = Obj("DialogGroup", dialog.gameObject, false);
        dialog.Title_txt = Txt("DialogTitle", dialog.Group);
        dialog.Info_txt = Txt("DialogInfo", dialog.Group);
        dialog.Yes_btn = Btn("Yes", dialog.Group, null, true);
        dialog.No_btn = Btn("No", dialog.Group, null, true);
        dialog.OK_btn = Btn("OK", dialog.Group, null, true);
    }

    // The video comes first: every completed ad rewards through it
    static void Ads()
    {
        // The three ad objects start inactive and differ only in AdsId.
        YomobVideo video = Add<YomobVideo>("YomobVideo", null, false);
        video.AdsId = "video";
        YomobBanner banner = Add<YomobBanner>("YomobBanner", null, false);
        banner.AdsId = "banner";
        banner.PosY = 1130;
        YomobInterstitial interstitial = Add<YomobInterstitial>("YomobInterstitial", null, false);
        interstitial.AdsId = "interstitial";
        // Each control lists only its own kind of ad, while YomobManager gets all three.
        Add<AdsVideoControl>("AdsVideoControl").Ads_Arr = new Video_AdClass[] { video };
        Add<AdsInterstitialControl>("AdsInterstitialControl").Ads_Arr = new Interstitial_AdClass[] { interstitial };
        YomobManager manager = Add<YomobManager>("YomobManager");
        manager.GameID = "example-game";
        manager.YomobAds_Arr = new AdsClass[] { video, banner, interstitial };
    }

    static Camera Cam()
    {
        // At z -10 the camera sits in front of the z 0 plane where Art places every sprite, which
        // is also why WorldToScreenPoint gives those points z 10.
        Camera cam = Add<Camera>("Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    static void MainScene()
    {
        Sound();
        Diary();
        Dialog();
        Ads();
    }

    static void StoryScene()
    {
        Sound();
        Cam();
        // The story atlas wraps every Sprite loaded from Resources/StoryImg.
        Add<ImageManager>("ImageManager").Story_Atlas = new SpriteAtlas(Resources.LoadAll<Sprite>("StoryImg"));
        StoryMask mask = Add<StoryMask>("StoryMask");
        // The mask's Image sits on the StoryMask object itself.
        mask.Mask = mask.gameObject.AddComponent<Image>();

        StoryTitleControl title = Add<StoryTitleControl>("StoryTitle");
        title.Bg = Add<Image>("TitleBg", title.gameObject);
        // There are six backgrounds, TitleBg_0 to TitleBg_5, as many as the chapter titles in
        // StoryManager.StoryTitle_Arr.
        title.Bg_Arr = Sprites("TitleBg_", 6);
        title.Tile_txt = Txt("TitleText", title.gameObject);
        title.NextBtn = Btn("TitleNext", title.gameObject, title.StartStory);
        // Because the button starts non-interactable, 'press TitleNext' prints 'cannot be pressed'
        // until a script enables it.
        title.NextBtn.interactable = false;
        title.Story_Mask = mask;

        // The player starts inactive. The title control holds it as Player_Obj, and both share the
        // same mask.
        StoryPlayer player = Add<StoryPlayer>("StoryPlayer", null, false);
        title.Player_Obj = player.gameObject;
        player.Story_Mask = mask;
        player.Title_txt = Txt("StoryTitleText", player.gameObject);
        player.view = Add<Image>("View", player.gameObject);
        player.Name_Txt = Txt("NameText", player.gameObject);
        player.Dialog_Txt = Txt("DialogText", player.gameObject);
        player.NextPoint = Add<Image>("NextPoint", player.gameObject).gameObject;
        // DialogNext calls Skip; it is a child of the inactive player, so it is hidden until the
        // player object is shown.
        Btn("DialogNext", player.gameObject, player.Skip);
    }

    /// <summary>
    /// The round frame of every game scene; no timer when _Time is 0.
    /// </summary>
    static GameManager Round(int _Max, string _Bgm, bool _StartBgm, int _Target, float _Time, params string[] _HowTo)
    {
        // Sound must run first, because the setup buttons below look up BGMControl and
        // AudioControl by type.
        Sound();
        Camera cam = Cam();
        cam.gameObject.AddComponent<fix_camera>().camera = cam;

        GameManager manager = Add<GameManager>("GameManager");
        manager.Max_Score = _Max;
        manager.BgmName = _Bgm;
        manager.StartBgm = _StartBgm;
        // SucessEffect starts inactive at the root.
        manager.SucessEffect = Obj("SucessEffect", null, false);
        manager.Game_Progress = Add<GameProgress>("Progress");
        manager.Game_Progress.m_Img = Add<Image>("ProgressBar", manager.Game_Progress.gameObject);
        manager.Game_Progress.Txt = Txt("ProgressText", manager.Game_Progress.gameObject);

        GameSucessPage sucess = Add<GameSucessPage>("SucessPage");
        sucess.Target_Index = _Target;
        sucess.Group = Obj("SucessGroup", sucess.gameObject, false);
        sucess.Title_txt = Txt("SucessTitle", sucess.Group);
        sucess.Info_txt = Txt("SucessInfo", sucess.Group);
        // Again_txt is the ToStory button's ToStoryText child.
        sucess.Again_txt = Btn("ToStory", sucess.Group, sucess.ChangeToStory, true).GetComponentInChildren<Text>();
        manager.GameSucess_Page = sucess;

        GameOverPage over = Add<GameOverPage>("OverPage");
        over.Group = Obj("OverGroup", over.gameObject, false);
        over.Title_txt = Txt("OverTitle", over.Group);
        over.Info_txt = Txt("OverInfo", over.Group);
        over.Again_txt = Btn("PlayAgain", over.Group, over.PlayAgain, true).GetComponentInChildren<Text>();
        manager.GameOver_Page = over;

        ReadyPage ready = Add<ReadyPage>("ReadyPage");
        ready.Group = Obj("ReadyGroup", ready.gameObject, false);
        ready.Txt = Txt("ReadyText", ready.Group);

        SetupPage setup = Add<SetupPage>("SetupPage");
        GameObject setupGroup = Obj("SetupGroup", setup.gameObject, false);
        // The lambdas below capture these two controls once, when the scene is built.
        BGMControl bgm = Object.FindObjectOfType<BGMControl>();
        AudioControl se = Object.FindObjectOfType<AudioControl>();
        // The setup buttons live in setupGroup, which starts inactive and is shown by the Setup
        // button below.
        Btn("BgmOn", setupGroup, () => bgm.MuteSetting(true));
        Btn("BgmOff", setupGroup, () => bgm.MuteSetting(false));
        Btn("SeOn", setupGroup, () => se.MuteSetting(true));
        Btn("SeOff", setupGroup, () => se.MuteSetting(false));

        TutorialPage tutorial = Add<TutorialPage>("TutorialPage");
        // Unlike the other groups, the tutorial group starts active.
        tutorial.Group = Obj("TutorialGroup", tutorial.gameObject);
        tutorial.Img = Add<Image>("TutorialImg", tutorial.Group);
        // There is one blank image per how-to line: the three lines each game passes give
        // Tutorial_0 to Tutorial_2, which pair with _HowTo by position.
        tutorial.Tutorial_Arr = Sprites("Tutorial_", _HowTo.Length);
        tutorial.Tutorial_str_Arr = _HowTo;
        tutorial.Title_txt = Txt("TutorialTitle", tutorial.Group);
        tutorial.txt = Txt("TutorialText", tutorial.Group);
        tutorial.Next_Btn = Btn("TutorialNext", tutorial.Group, tutorial.Next).gameObject;
        tutorial.Last_Btn = Btn("TutorialLast", tutorial.Group, tutorial.Last).gameObject;
        tutorial.Start_txt = Btn("Start", tutorial.Group, tutorial.StartGame, true).GetComponentInChildren<Text>();
        // Setup sits at the root, outside the tutorial group, and activates setupGroup directly
        // rather than through SetupPage.
        tutorial.Setup_Btn = Btn("Setup", null, () => setupGroup.SetActive(true)).gameObject;
        tutorial.Setup_Page = setup;
        // Skip is wired to GameScuess and starts hidden.
        tutorial.Skip_Btn = Btn("Skip", null, manager.GameScuess).gameObject;
        tutorial.Skip_Btn.SetActive(false);
        tutorial.Ready_Page = ready;
        tutorial.Game_Manager = manager;

        // The Click and Collect scenes pass 60 seconds; DanceScene passes 0 and so gets no
        // GameTimer.
        if (_Time > 0)
        {
            GameTimer timer = Add<GameTimer>("GameTimer");
            timer.Game_Manager = manager;
            timer.Timer = _Time;
            timer.txt = Txt("TimerText", timer.gameObject);
        }
        // Diary, Dialog and Ads are built after the round's own objects, in the same order as in
        // MainScene.
        Diary();
        Dialog();
        Ads();
        return manager;
    }

    static void ClickScene()
    {
        // The round has 10 points, We_Wish_You playing from the start, target 1 on the success
        // page and a 60-second timer.
        GameManager manager = Round(10, "We_Wish_You", true, 1, 60, "礼物会一个接一个送来", "点击屏幕，收下最前面的礼物", "在时间内收齐全部礼物");
        // Templates live under this inactive Prefabs object, and Show skips them because they are
        // not active in the hierarchy.
        GameObject prefabs = Obj("Prefabs", null, false);

        ClickGame.Item item = Art("Gift", prefabs, 0, 0).gameObject.AddComponent<ClickGame.Item>();
        // Img is the SpriteRenderer that Art just added to the Gift template.
        item.Img = item.GetComponent<SpriteRenderer>();
        item.Img_Arr = Sprites("Gift_", 3);
        ClickGame.ItemPool pool = Add<ClickGame.ItemPool>("ItemPool");
        pool.Temp_Prefab = item.gameObject;

        ClickGame.ItemGenerator generator = Add<ClickGame.ItemGenerator>("ItemGenerator");
        generator.Item_Pool = pool;
        generator.Game_Manager = manager;
        generator.SpaceTimer = 0.5f;
        ClickGame.GameTargetManager target = Add<ClickGame.GameTargetManager>("GameTargetManager");
        target.Item_Generator = generator;
        target.Game_Manager = manager;

        ClickGame.OverItemManager overItem = Add<ClickGame.OverItemManager>("OverItemManager");
        overItem.MaxNum = 5;
        overItem.Pos_Arr = new Vector3[] { new Vector3(-2, -4, 0), new Vector3(-1, -4, 0), new Vector3(1, -4, 0) };
        // The OverItem and Hit templates are also plain named sprites under Prefabs.
        overItem.Prefab = Art("OverItem", prefabs, 0, 0).gameObject;

        ClickGame.ClickEffect effect = Add<ClickGame.ClickEffect>("ClickEffect");
        effect.Prefabs = Art("Hit", prefabs, 0, 0).gameObject;
        effect.Prefabs.AddComponent<ClickGame.Hit>();

        ClickGame.PlayerControl player = Add<ClickGame.PlayerControl>("PlayerControl");
        player.Item_Generator = generator;
        player.OverItem_Manager = overItem;
        player.Game_Manager = manager;
        // The player sprite stands at (0, -2), at the root and active.
        player.Player = Art("Player", null, 0, -2);
        player.PlayerImg_Arr = Sprites("Player_", 2);
        player.Click_Effect = effect;
    }

    static void CollectScene()
    {
        // The round has target 2, Jingle_Bells_7 playing from the start and a 60-second timer.
        Round(10, "Jingle_Bells_7", true, 2, 60, "点击地上的礼物", "角色会走过去把它捡起来", "在时间内收集足够的礼物");
        GameObject prefabs = Obj("Prefabs", null, false);

        CollectGame.Item item = Art("Gift", prefabs, 0, 0).gameObject.AddComponent<CollectGame.Item>();
        item.Img = item.GetComponent<SpriteRenderer>();
        item.ItemImg_List = Sprites("Gift_", 3).ToList();
        item.Anim = item.gameObject.AddComponent<Animator>();
        // The collider gives the gift template a position line in Show even without its sprite.
        item.gameObject.AddComponent<BoxCollider2D>();
        // The effect is an inactive child sprite of the gift, with Img pointing at its own
        // renderer.
        item.Item_Effect = Art("ItemEffect", item.gameObject, 0, 0, false).gameObject.AddComponent<CollectGame.ItemEffect>();
        item.Item_Effect.Img = item.Item_Effect.GetComponent<SpriteRenderer>();
        CollectGame.ItemPool pool = Add<CollectGame.ItemPool>("ItemPool");
        pool.Temp_Prefab = item.gameObject;

        CollectGame.ItemGenerator generator = Add<CollectGame.ItemGenerator>("ItemGenerator");
        generator.Item_Pool = pool;
        // Gifts get x from -2.5 to 2.5 and y from -4 to 1, the same ranges the player is given
        // below.
        generator.Range_X = new Vector2(-2.5f, 2.5f);
        generator.Range_Y = new Vector2(-4, 1);
        generator.MaxNum = 5;
        generator.SpaceTimer = 1;

        // The last threshold is never tested
        CollectGame.OverItemManager overItem = Add<CollectGame.OverItemManager>("OverItemManager");
        // Three milestones, Milestone_0 to Milestone_2, are placed at x = -1, 0 and 1 along y = 5
        // and start hidden.
        overItem.OverItem_Arr = Enumerable.Range(0, 3).Select(i => Art("Milestone_" + i, null, i - 1, 5, false).gameObject).ToArray();
        overItem.Target_Arr = new float[] { 0.3f, 0.6f, 0.9f, 1 };

        // The dialog starts inactive and holds its words in a TextMesh, which Show prints as text.
        CollectGame.Dialog dialog = Add<CollectGame.Dialog>("Dialog", null, false);
        dialog.Txt = dialog.gameObject.AddComponent<TextMesh>();
        CollectGame.PlayerControl player = Art("Player", null, 0, -2).gameObject.AddComponent<CollectGame.PlayerControl>();
        dialog.Player = player.gameObject;
        player.OverItem_Manager = overItem;
        player.Anim = player.gameObject.AddComponent<Animator>();
        player.Speed = 0.1f;
        player.m_Dialog = dialog;
        player.Range_X = new Vector2(-2.5f, 2.5f);
        player.Range_Y = new Vector2(-4, 1);
    }

    static void DanceScene()
    {
        // No BGM plays at the start, and a time of 0 means Round makes no GameTimer.
        GameManager manager = Round(10, "We_Wish_You", false, 3, 0, "看两位舞伴跳的方向", "在节拍上朝同一个方向滑动", "跳错一次就失败了");
        DanceGame.DanceGameManager dance = Add<DanceGame.DanceGameManager>("DanceGameManager");
        dance.Game_Manager = manager;
        // The two partners stand at x -2 and 2; the player stands below them at (0, -3).
        dance.NpcA = Dancer<DanceGame.NpcControl>("NpcA", -2, 0);
        dance.NpcB = Dancer<DanceGame.NpcControl>("NpcB", 2, 0);
        // Both partners report to the same DanceGameManager.
        dance.NpcA.DanceGame_Manager = dance.NpcB.DanceGame_Manager = dance;
        dance.NpcA.Anim = dance.NpcA.GetComponent<Animator>();
        dance.NpcB.Anim = dance.NpcB.GetComponent<Animator>();
        // GetComponentInChildren finds the arrow Effect that Dancer made as a child.
        dance.NpcA.m_Effect = dance.NpcA.GetComponentInChildren<DanceGame.Effect>();
        dance.NpcB.m_Effect = dance.NpcB.GetComponentInChildren<DanceGame.Effect>();
        dance.Player = Dancer<DanceGame.PlayerControl>("Player", 0, -3);
        dance.Player.Anim = dance.Player.GetComponent<Animator>();
        dance.Player.m_Effect = dance.Player.GetComponentInChildren<DanceGame.Effect>();

        dance.Game_Dialog = Add<GameDialog>("GameDialog");
        dance.Game_Dialog.Group = Obj("JudgeGroup", dance.Game_Dialog.gameObject, false);
        dance.Game_Dialog.Img = Art("Judge", dance.Game_Dialog.Group, 0, 3);
        // The judge sprites come in the order Perfect, Cool, Good, Bad.
        dance.Game_Dialog.Img_Arr = Sprites("Perfect", "Cool", "Good", "Bad");
        dance.Audience_Anim = Add<Animator>("Audience");
        // The audience Animator starts disabled.
        dance.Audience_Anim.enabled = false;

        // Beats follow the round's music, one round of the dance every 2.5 s
        dance.Bgm = GameObject.Find("BGMControl").GetComponent<AudioSource>();
        Koreographer koreographer = Add<Koreographer>("Koreographer");
        koreographer.Music = dance.Bgm;
        // With Max_Score 10 the beats fall at 1, 3.5, 6, … 23.5 seconds of music time, ten events
        // in all under the id "Event".
        koreographer.Events["Event"] = Enumerable.Range(0, manager.Max_Score).Select(i => 1 + 2.5f * i).ToArray();
    }

    // A dancer with its Animator and a child Effect of the four arrows
    static T Dancer<T>(string _Name, float _X, float _Y) where T : Component, new()
    {
        // The Animator and the Effect child are added before T, so the object already has both
        // when T is added.
        SpriteRenderer img = Art(_Name, null, _X, _Y);
        img.gameObject.AddComponent<Animator>();
        // Art places the effect in world coordinates 1.5 units above the dancer, for example at
        // (-2, 1.5) for NpcA.
        DanceGame.Effect effect = Art(_Name + "Effect", img.gameObject, _X, _Y + 1.5f).gameObject.AddComponent<DanceGame.Effect>();
        effect.Img = effect.GetComponent<SpriteRenderer>();
        // Arrow_0 to Arrow_3 give one sprite for each of the four arrows.
        effect.Img_Arr = Sprites("Arrow_", 4);
        return img.gameObject.AddComponent<T>();
    }
}
