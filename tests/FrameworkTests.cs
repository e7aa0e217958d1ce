using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The framework every page runs through: the start, opening and closing pages, the language
/// table, tips; and the rules under them (back key, ListView, CutDown, UtilsTableData).
/// </summary>
public class FrameworkTests
{
    static readonly string[] Buttons = { "Shop", "Buff", "Skill", "Daily", "Task", "Roulette", "Diamonds", "Illustration", "Information", "Rank" };

    static bool AnyUnder(Dictionary<string, string> show, string root)
    {
        foreach (string path in show.Keys)
        {
            if (path.StartsWith(root + "/"))
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void StartShowsMainWindowWithWalletAndEveryPageButtonAndNoPage()
    {
        var show = GameRun.Shows(new GameRun().Play("show"))[0];
        Assert.NotNull(GameRun.Label(show, "GameWindow/coinLabel"));
        Assert.NotNull(GameRun.Label(show, "GameWindow/diamondLabel"));
        foreach (string b in Buttons)
        {
            Assert.Equal("(click)", show["GameWindow/" + b]);
        }
        foreach (string path in show.Keys)
        {
            Assert.False(path.StartsWith("Page_"), path);
        }
    }

    /// <summary>
    /// Every page of the main window opens from its button and closes by its Close, by its Shadow
    /// (the pages that bind it under UIUtils.CanClose) and by the back key.
    /// </summary>
    [Fact]
    public void EveryPageOpensAndClosesByCloseShadowAndEscape()
    {
        // button, page root, Close path, has a Shadow that closes
        var pages = new List<(string, string, string, bool)>
        {
            ("Shop", "Page_Shop", "GameObject/BG/Close", true),
            ("Buff", "Page_Buff", "GameObject/BG/Close", false),
            ("Skill", "Page_Skill(Clone)", "GameObject/BG/Close", true),
            ("Daily", "Page_Daily", "GameObject/BG/Close", false),
            ("Task", "Page_Task(Clone)", "GameObject/BG/Sprite/Close", true),
            ("Roulette", "Page_Roulette", "GameObject/BG/Close", true),
            ("Diamonds", "Page_Diamonds", "GameObject/BG/Close", true),
            ("Illustration", "Page_Illustration", "GameObject/BG/Close", true),
            ("Information", "Page_Information", "GameObject/BG/Close", true),
            ("Rank", "Page_Rank", "GameObject/BG/Close", false),
        };
        var script = new StringBuilder();
        foreach (var (button, root, close, shadow) in pages)
        {
            var closers = new List<string> { "click " + root + "/" + close, "key Escape" };
            if (shadow)
            {
                closers.Add("click " + root + "/Shadow");
            }
            foreach (string closer in closers)
            {
                script.Append("click GameWindow/" + button + "\nwait 0.2\nshow\n" + closer + "\nwait 1.1\nshow\n");
            }
        }
        var shows = GameRun.Shows(new GameRun().Play(script.ToString()));
        int i = 0;
        foreach (var (button, root, close, shadow) in pages)
        {
            for (int n = shadow ? 3 : 2; n > 0; n--, i += 2)
            {
                Assert.True(shows[i].ContainsKey(root + "/" + close), button + " did not open");
                Assert.False(AnyUnder(shows[i + 1], root), button + " did not close (" + n + ")");
            }
        }
        Assert.Equal(i, shows.Count);
    }

    /// <summary>
    /// The texts come from the language table's column of the system language.
    /// </summary>
    [Fact]
    public void TextsFollowTheSystemLanguage()
    {
        string lang = Environment.GetEnvironmentVariable("LANG");
        string all = Environment.GetEnvironmentVariable("LC_ALL");
        Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
        Environment.SetEnvironmentVariable("LC_ALL", null);
        string output;
        try
        {
            output = new GameRun().Play("click GameWindow/Daily\nwait 1\nshow");
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", lang);
            Environment.SetEnvironmentVariable("LC_ALL", all);
        }
        var show = GameRun.Shows(output)[0];
        Assert.Equal("合成战士5次", GameRun.Label(show, "Page_Daily/GameObject/daily1/desc"));
        Assert.Equal("今日签到", GameRun.Label(show, "Page_Daily/GameObject/daily3/desc"));
    }

    /// <summary>
    /// The Buff page's locked time-props tab tells its unlock level in Page_Tips; OK closes the
    /// tip and leaves the Buff page open.
    /// </summary>
    [Fact]
    public void LockedTabShowsTipAndOkClosesIt()
    {
        var shows = GameRun.Shows(new GameRun().Play(
            "click GameWindow/Buff\nwait 1\nclick Page_Buff/GameObject/TimeProps\nwait 1\nshow\n" +
            "click Page_Tips(Clone)/GameObject/OK\nwait 1.1\nshow"));
        Assert.Equal("Reach level 2 to unlock Time props.", GameRun.Label(shows[0], "Page_Tips(Clone)/GameObject/Content"));
        Assert.Contains("[ui_common_button_gray]", shows[0]["Page_Buff/GameObject/TimeProps"]);
        Assert.False(AnyUnder(shows[1], "Page_Tips(Clone)"));
        Assert.True(shows[1].ContainsKey("Page_Buff/GameObject/BG/Close"));
    }

    /// <summary>
    /// The back key closes only the top open page, then the one below; on the main window alone it
    /// closes nothing.
    /// </summary>
    [Fact]
    public void BackKeyClosesTopPageFirstAndNeverTheMainWindow()
    {
        var shows = GameRun.Shows(new GameRun().Play(
            "click GameWindow/Information\nwait 1\nclick GameWindow/Buff\nwait 1\nclick Page_Buff/GameObject/TimeProps\nwait 1\n" +
            "key Escape\nwait 1.1\nshow\nkey Escape\nwait 1.1\nshow\nkey Escape\nwait 1.1\nshow\nkey Escape\nwait 1.1\nshow"));
        Assert.False(AnyUnder(shows[0], "Page_Tips(Clone)"));
        Assert.True(AnyUnder(shows[0], "Page_Buff"));
        Assert.False(AnyUnder(shows[1], "Page_Buff"));
        Assert.True(AnyUnder(shows[1], "Page_Information"));
        Assert.False(AnyUnder(shows[2], "Page_Information"));
        Assert.Equal(shows[2].Keys, shows[3].Keys);
        Assert.True(shows[3].ContainsKey("GameWindow/Shop"));
    }

    /// <summary>
    /// Rows are made once and reused: a shorter list hides the extra rows, a longer one shows them
    /// again without a second OnInitItemEvent.
    /// </summary>
    [Fact]
    public void ListViewReusesItsRows()
    {
        var go = new GameObject("listViewTest");
        ListView view = go.AddComponent<ListView>();
        var inited = new List<ListItem>();
        var shown = new List<object>();
        view.OnInitItemEvent = it => inited.Add(it);
        view.OnDisplayItemEvent = (it, obj) => { it.AddCustomObj("datum", obj); shown.Add(obj); };

        view.SetData(new List<int> { 7, 8, 9 });
        List<ListItem> first = view.GetLitems();
        view.SetData(new List<int> { 5 });
        Assert.Single(view.GetLitems());
        Assert.False(first[1].gameObject.activeSelf);
        Assert.False(first[2].gameObject.activeSelf);
        Assert.Null(view.GetListItem(1));

        view.SetData(new List<int> { 1, 2 });
        Assert.Equal(3, inited.Count);
        Assert.Equal(new object[] { 7, 8, 9, 5, 1, 2 }, shown.ToArray());
        Assert.Same(first[1], view.GetListItem(1));
        Assert.True(first[1].gameObject.activeSelf);
        Assert.Equal(2, first[1].GetCustomObj<int>("datum"));
        Assert.False(first[2].gameObject.activeSelf);
        UnityEngine.Object.Destroy(go);
    }

    /// <summary>
    /// A single countdown ends once and stops; a looping one starts again from its seconds.
    /// </summary>
    [Fact]
    public void CutDownEndsOnceOrLoops()
    {
        var go = new GameObject("cutDownTest");
        CutDown once = go.AddComponent<CutDown>();
        CutDown loop = go.AddComponent<CutDown>();
        int onceEnds = 0, loopEnds = 0;
        once.OnTimeEnd = cd => onceEnds++;
        loop.OnTimeEnd = cd => loopEnds++;
        once.StartCutDown(1f, false);
        loop.StartCutDown(1f);

        EngineHost.Run(0.8f);
        Assert.Equal(0, onceEnds);
        Assert.InRange(once.curSecond, 0.1f, 0.3f);
        EngineHost.Run(1.4f);
        Assert.Equal(1, onceEnds);
        Assert.True(once.isStop);
        Assert.Equal(0f, once.curSecond);
        Assert.Equal(2, loopEnds);
        Assert.False(loop.isStop);
        UnityEngine.Object.Destroy(go);
    }

    /// <summary>
    /// A countdown tied to a CKGame holds its time while the game is stopped and goes on after.
    /// </summary>
    [Fact]
    public void CutDownPausesWithItsGame()
    {
        var go = new GameObject("cutDownGameTest");
        CKGame game = go.AddComponent<CKGame>();
        game.status = CKGame.GameStatus.Gaming;
        CutDown cd = go.AddComponent<CutDown>();
        int ends = 0;
        cd.OnTimeEnd = c => ends++;
        cd.game = game;
        cd.StartCutDown(1f, false);

        EngineHost.Run(0.5f);
        game.Stop();
        float left = cd.curSecond;
        EngineHost.Run(2f);
        Assert.Equal(left, cd.curSecond);
        Assert.Equal(0, ends);
        game.Continue();
        EngineHost.Run(0.7f);
        Assert.Equal(1, ends);
        UnityEngine.Object.Destroy(go);
    }

    /// <summary>
    /// A looping path of one waypoint stays on it, a lap each fixed update.
    /// </summary>
    [Fact]
    public void PathMoveLoopsOverASingleWaypoint()
    {
        var go = new GameObject("pathMoveTest");
        go.SetActive(false);
        PathMove move = go.AddComponent<PathMove>();
        move.paths = new List<Vector3> { new Vector3(1, 2, 0) };
        move.moveType = PathMove.MoveType.Loop;
        move.isPlayAwake = true;
        int laps = 0;
        move.OnMoveEnd = () => laps++;
        go.SetActive(true);
        typeof(GameElement).GetMethod("FixedUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(move, null);
        Assert.Equal(1, laps);
        Assert.Equal(new Vector3(1, 2, 0), go.transform.localPosition);
        UnityEngine.Object.Destroy(go);
    }

    /// <summary>
    /// The engine gives the public list of tweens as an empty list: the children's tweens play.
    /// </summary>
    [Fact]
    public void TweenEffectPlaysItsChildrensTweens()
    {
        var go = new GameObject("tweenEffectTest");
        go.SetActive(false);
        var child = new GameObject("child");
        child.transform.SetParent(go.transform);
        TweenScale scale = child.AddComponent<TweenScale>();
        scale.from = Vector3.zero;
        go.AddComponent<TweenEffectComponent>().tws = new List<UITweener>();
        go.SetActive(true);
        Assert.Equal(Vector3.zero, child.transform.localScale);
        UnityEngine.Object.Destroy(go);
    }

    /// <summary>
    /// Dictionaries come back from PlayerPrefs as they were saved, separators and all; a key never
    /// saved, or saved empty, gives an empty dictionary.
    /// </summary>
    [Fact]
    public void UtilsTableDataRoundTrips()
    {
        var ints = new Dictionary<int, int> { { 0, -3 }, { 12, int.MaxValue } };
        var longs = new Dictionary<int, long> { { 1, 9000000000L }, { -2, 0L } };
        var strings = new Dictionary<string, string> { { "a=b&c", "1%2 3" }, { "中", "" } };
        UtilsTableData.SaveDatas("fwTestInts", ints);
        UtilsTableData.SaveDatas("fwTestLongs", longs);
        UtilsTableData.SaveDatas("fwTestStrings", strings);
        UtilsTableData.SaveDatas("fwTestEmpty", new Dictionary<int, int>());

        Assert.Equal(ints, UtilsTableData.GetIntIntDatasFromCache("fwTestInts"));
        Assert.Equal(longs, UtilsTableData.GetIntLongDatasFromCache("fwTestLongs"));
        Assert.Equal(strings, UtilsTableData.GetStringStringDatasFromCache("fwTestStrings"));
        Assert.Empty(UtilsTableData.GetIntIntDatasFromCache("fwTestEmpty"));
        Assert.Empty(UtilsTableData.GetStringStringDatasFromCache("fwTestNeverSaved"));
    }
}

/// <summary>
/// A change of LanguageManager.languageType in the started game refreshes the LanguageComponents.
/// </summary>
[Collection("game")]
public class FrameworkGameTests
{
    public FrameworkGameTests(StartedGame game)
    {
    }

    [Fact]
    public void LanguageChangeRefreshesEveryLanguageComponent()
    {
        LanguageManager lm = SingerObject<LanguageManager>.inst;
        LanguageManager.LanguageType before = lm.languageType;
        Page_Daily.inst.Show();
        UILabel[] descs = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            descs[i] = Page_Daily.inst.transform.Find("GameObject/daily" + (i + 1) + "/desc").GetComponent<UILabel>();
        }
        try
        {
            lm.languageType = LanguageManager.LanguageType.GER;
            Assert.Equal(new[] { "Krieger 5-mal verschmelzen", "3 Videos ansehen", "Heute anmelden" }, Array.ConvertAll(descs, l => l.text));
            lm.languageType = LanguageManager.LanguageType.JAP;
            Assert.Equal("動画を3本見る", descs[1].text);
        }
        finally
        {
            lm.languageType = before;
            Page_Daily.inst.Hide();
        }
    }
}
