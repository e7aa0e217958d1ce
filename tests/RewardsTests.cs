/*
 * End-to-end tests of the reward systems, in two groups. RewardsTests drives a fresh game through
 * text scripts of click, drag, key, wait and show commands, and checks the label snapshots that
 * GameRun.Shows returns in the order of the script's show commands. A GameRun keeps its DataDir,
 * so a second Play on the same run starts the game again on the saved PlayerPrefs.json; some tests
 * edit that file between runs to move a date or a timer back. RewardsGameTests call the objects of
 * the one game in the process directly, so each test closes its pages and resets its flags when
 * done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// Rewards, ads, purchases, rank and saving, run from the example start.
/// </summary>
public class RewardsTests
{
    /// <summary>
    /// Buys the shop's roleView/1 entry and closes the shop, which puts a warrior on the board:
    /// combine0 reads 1 afterwards in the ad test.
    /// </summary>
    const string Shop = "click GameWindow/Shop\nwait 1\nclick Page_Shop/GameObject/roleView/1/buy\nwait 1\nclick Page_Shop/GameObject/BG/Close\nwait 1\n";
    /// <summary>
    /// Takes the free diamond pack (Shop0). The diamond test shows it pays 3 to 20 diamonds and
    /// then starts a six-hour countdown, so one run can take it only once.
    /// </summary>
    const string FreePack = "click GameWindow/Diamonds\nwait 1\nclick Page_Diamonds/GameObject/Shop0/btn\nwait 2\n";
    /// <summary>
    /// One ad spin of the wheel, with the roulette page already open. The four-second wait lets the
    /// wheel stop before the award page's Confirm is clicked.
    /// </summary>
    const string Spin = "click Page_Roulette/GameObject/Ads\nwait 4\nclick Page_Award/GameObject/Confirm\nwait 1\n";

    /// <summary>
    /// BigInteger.Parse throws unless the label holds plain digits, so only unabbreviated labels
    /// such as the wallet ones are read this way.
    /// </summary>
    static BigInteger Num(Dictionary<string, string> show, string path) => BigInteger.Parse(GameRun.Label(show, path));

    /// <summary>
    /// Parses the saved task record of id=count pairs joined by '&amp;'; for example "3=1&amp;5=2"
    /// gives {3:1, 5:2}. A repeated id keeps its last count, and an empty string fails in
    /// int.Parse.
    /// </summary>
    static Dictionary<int, int> Records(string saved)
    {
        var records = new Dictionary<int, int>();
        foreach (string pair in saved.Split('&'))
        {
            string[] kv = pair.Split('=');
            records[int.Parse(kv[0])] = int.Parse(kv[1]);
        }
        return records;
    }

    /// <summary>
    /// Times already reads 2/3 half a second after the first Ads click, and neither Close nor
    /// Escape shuts the wheel or brings up the award while it turns. Three ad spins leave 0/3, and
    /// a fourth Ads click then starts nothing, so no award page appears. The Diamond button then
    /// costs exactly 10.
    /// </summary>
    [Fact]
    public void RouletteSpinsThreeTimesByAdThenForDiamondsAndStaysOpenWhileSpinning()
    {
        var shows = GameRun.Shows(new GameRun().Play(
            "click GameWindow/Roulette\nwait 1\nclick Page_Roulette/GameObject/Ads\nwait 0.5\n" +
            "click Page_Roulette/GameObject/BG/Close\nkey Escape\nwait 0.5\nshow\nwait 3\nshow\n" +
            "click Page_Award/GameObject/Confirm\nwait 1\n" + Spin + Spin +
            "click Page_Roulette/GameObject/Ads\nwait 4\nshow\n" +
            // the three ads finish the daily Ads task: its 10 diamonds pay for a spin
            "click GameWindow/Daily\nwait 1\nclick Page_Daily/GameObject/daily2/claim\nwait 3\n" +
            "click Page_Daily/GameObject/BG/Close\nwait 1\nshow\nclick Page_Roulette/GameObject/Diamond\nwait 4\nshow"));
        // shows[0] is taken 0.5 s after the first Ads click, while the wheel is still turning.
        Assert.Equal("2/3", GameRun.Label(shows[0], "Page_Roulette/GameObject/Times"));
        Assert.True(shows[0].ContainsKey("Page_Roulette/GameObject/BG/Close"));
        Assert.False(shows[0].ContainsKey("Page_Award/GameObject/Confirm"));
        Assert.NotNull(GameRun.Label(shows[1], "Page_Award/GameObject/AwardLabel"));
        // One spin plus the two Spin scripts have used all three ad spins.
        Assert.Equal("0/3", GameRun.Label(shows[2], "Page_Roulette/GameObject/Times"));
        Assert.False(shows[2].ContainsKey("Page_Award/GameObject/Confirm"));
        // Read just before the Diamond spin; it must be at least 10 or the spin could not be paid.
        BigInteger diamonds = Num(shows[3], "GameWindow/diamondLabel");
        Assert.True(diamonds >= 10);
        // For example, 15 diamonds before the spin leave 5 after it.
        Assert.Equal(diamonds - 10, Num(shows[4], "GameWindow/diamondLabel"));
        Assert.True(shows[4].ContainsKey("Page_Award/GameObject/Confirm"));
    }

    /// <summary>
    /// After the free pack, daily2 (the Ads task) reads 1/3 and has no claim button, while daily3
    /// is already 1/1 and claimable. Claiming daily3 pays 5 diamonds once: the button goes away and
    /// a second click changes nothing. The saved date is then moved back one day and the game is
    /// started again on the same data.
    /// </summary>
    [Fact]
    public void DailyNewDayResetsTasksAndSignsInClaimPaysOnce()
    {
        var run = new GameRun();
        string open = "click GameWindow/Daily\nwait 1\nshow\n";
        // shows[0] is the daily page before any claim, shows[1] after the first claim and shows[2]
        // after the second.
        var shows = GameRun.Shows(run.Play(FreePack + open +
            "click Page_Daily/GameObject/daily3/claim\nwait 3\nshow\nclick Page_Daily/GameObject/daily3/claim\nwait 3\nshow"));
        BigInteger before = Num(shows[0], "GameWindow/diamondLabel");
        Assert.Equal("1/1", GameRun.Label(shows[0], "Page_Daily/GameObject/daily3/total/Label"));
        Assert.Equal("1/3", GameRun.Label(shows[0], "Page_Daily/GameObject/daily2/total/Label"));
        Assert.True(shows[0].ContainsKey("Page_Daily/GameObject/daily3/claim"));
        Assert.False(shows[0].ContainsKey("Page_Daily/GameObject/daily2/claim"));
        Assert.False(shows[1].ContainsKey("Page_Daily/GameObject/daily3/claim"));
        Assert.Equal(before + 5, Num(shows[1], "GameWindow/diamondLabel"));
        // The second claim leaves the balance where the first one put it.
        Assert.Equal(before + 5, Num(shows[2], "GameWindow/diamondLabel"));

        // The next day: the saved date is moved back one day.
        string file = Path.Combine(run.DataDir, "PlayerPrefs.json");
        // Edited between the two Play calls on the same run, so the next start reads the changed
        // date.
        JsonNode prefs = JsonNode.Parse(File.ReadAllText(file));
        // Uses the same yyyy-MM-dd form that the in-process new-day test writes through
        // PlayerPrefs.
        prefs["strings"]["Date"] = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
        File.WriteAllText(file, prefs.ToJsonString());
        var next = GameRun.Shows(run.Play(open))[0];
        // On the new day daily3 is full and claimable again, while the Ads count starts over at
        // 0/3.
        Assert.Equal("1/1", GameRun.Label(next, "Page_Daily/GameObject/daily3/total/Label"));
        Assert.True(next.ContainsKey("Page_Daily/GameObject/daily3/claim"));
        Assert.Equal("0/3", GameRun.Label(next, "Page_Daily/GameObject/daily2/total/Label"));
        Assert.Equal("2", run.Saved("Days"));
    }

    /// <summary>
    /// The gift button is absent 20 s after the shop script and present 3 s later. Its page's Ads
    /// button pays one of three awards and closes the page, which is back within 31 s. The award
    /// text decides which balance or board slot is checked.
    /// </summary>
    [Fact]
    public void GiftFliesAfterRewardTime1ItsPagePaysByAdAndComesBackAtSpreeTime1()
    {
        var shows = GameRun.Shows(new GameRun().Play(Shop +
            "wait 20\nshow\nwait 3\nshow\nclick GameWindow/gift\nwait 1\nshow\nclick Page_Fixed/GameObject/Ads\nwait 2\nshow\nwait 31\nshow"));
        Assert.False(shows[0].ContainsKey("GameWindow/gift"));
        Assert.True(shows[1].ContainsKey("GameWindow/gift"));
        // Read before the ad is watched, since the page closes once it pays.
        string award = GameRun.Label(shows[2], "Page_Fixed/GameObject/Content");
        Assert.False(shows[3].ContainsKey("Page_Fixed/GameObject/Ads"));
        // TimeAwardNewManager's package timer (spreeTime1) offers the page again by itself.
        Assert.True(shows[4].ContainsKey("Page_Fixed/GameObject/Ads"));
        // 10 diamonds: the balance rises by exactly 10 across the ad.
        if (award == "10 diamonds")
        {
            Assert.Equal(Num(shows[2], "GameWindow/diamondLabel") + 10, Num(shows[3], "GameWindow/diamondLabel"));
        }
        else if (award == "10 minutes of coins")
        {
            // 600 is ten minutes in seconds, so this holds while the board earns at least one coin
            // a second.
            Assert.True(Num(shows[3], "GameWindow/coinLabel") >= Num(shows[2], "GameWindow/coinLabel") + 600);
        }
        else
        {
            // Any other text must be the warrior award, which fills the empty combine1 slot;
            // combine0 already holds the shop's warrior.
            Assert.Equal("A warrior", award);
            Assert.Equal("", GameRun.Label(shows[2], "GameWindow/board/combine1"));
            Assert.NotEqual("", GameRun.Label(shows[3], "GameWindow/board/combine1"));
        }
    }

    /// <summary>
    /// Shop1 is paid, so without payment the balance stays 0 and the page stays open. Shop0 is
    /// free: it pays 3 to 20 diamonds, and its button then counts down from six hours (21600 s).
    /// Five seconds later the countdown must have dropped by 4 to 6 s. Moving the saved stamp back
    /// six hours makes the pack free again on the next start.
    /// </summary>
    [Fact]
    public void DiamondPackUnpaidGrantsNothingFreePackPaysThenWaitsForItsTimer()
    {
        var run = new GameRun();
        var shows = GameRun.Shows(run.Play(
            "click GameWindow/Diamonds\nwait 1\nclick Page_Diamonds/GameObject/Shop1/btn\nwait 1\nshow\n" +
            "click Page_Diamonds/GameObject/Shop0/btn\nwait 2\nshow\nclick GameWindow/Diamonds\nwait 1\nshow\nwait 5\nshow"));
        // A fresh run starts with no diamonds, so "0" means nothing was granted.
        Assert.Equal("0", GameRun.Label(shows[0], "GameWindow/diamondLabel"));
        Assert.True(shows[0].ContainsKey("Page_Diamonds/GameObject/Shop1/btn"));
        BigInteger free = Num(shows[1], "GameWindow/diamondLabel");
        Assert.InRange(free, 3, 20);
        Assert.False(shows[1].ContainsKey("Page_Diamonds/GameObject/Shop0/btn"));
        TimeSpan left = TimeSpan.Parse(GameRun.Label(shows[2], "Page_Diamonds/GameObject/Shop0/btn/label"));
        // 21590 leaves up to ten seconds between paying and reading the label.
        Assert.InRange(left.TotalSeconds, 21590, 21600);
        // The 5 s wait, give or take one second of frame timing.
        Assert.InRange(TimeSpan.Parse(GameRun.Label(shows[3], "Page_Diamonds/GameObject/Shop0/btn/label")).TotalSeconds, left.TotalSeconds - 6, left.TotalSeconds - 4);

        // Started again after the six hours: the pack is free again, with no countdown.
        string file = Path.Combine(run.DataDir, "PlayerPrefs.json");
        JsonNode prefs = JsonNode.Parse(File.ReadAllText(file));
        // The stamp is a count of ticks saved as a string, so six hours of ticks are subtracted
        // and the result is written back as text.
        prefs["strings"]["_videoAds2DiamondTimes"] = (long.Parse(run.Saved("_videoAds2DiamondTimes")) - TimeSpan.FromHours(6).Ticks).ToString();
        File.WriteAllText(file, prefs.ToJsonString());
        var later = GameRun.Shows(run.Play("click GameWindow/Diamonds\nwait 1\nshow"))[0];
        Assert.True(later.ContainsKey("Page_Diamonds/GameObject/Shop0/btn"));
        // No label child means no countdown is running.
        Assert.False(later.ContainsKey("Page_Diamonds/GameObject/Shop0/btn/label"));
    }

    /// <summary>
    /// After the shop warrior and the free pack, both buff ads and one roulette ad are watched.
    /// Each pays only its own reward: no new warrior appears, diamonds stay within the free pack's
    /// 3 to 20, both buff timers run, and the wheel counts one spin.
    /// </summary>
    [Fact]
    public void EachAdButtonPaysItsRewardOnceAndCountsTheDailyAdsTask()
    {
        var shows = GameRun.Shows(new GameRun().Play(Shop + "wait 5\n" + FreePack +
            "click GameWindow/Buff\nwait 1\nclick Page_Buff/GameObject/IncomeWindow/Buff1/Ads\nwait 1\n" +
            "click Page_Buff/GameObject/IncomeWindow/Buff2/Ads\nwait 1\nshow\nclick Page_Buff/GameObject/BG/Close\nwait 2\n" +
            "click GameWindow/Roulette\nwait 1\nclick Page_Roulette/GameObject/Ads\nwait 4\nshow\n" +
            "click Page_Award/GameObject/Confirm\nwait 1\nclick Page_Roulette/GameObject/BG/Close\nwait 2\n" +
            "click GameWindow/Daily\nwait 1\nshow"));
        var buff = shows[0];
        Assert.Equal("1", GameRun.Label(buff, "GameWindow/board/combine0"));
        Assert.Equal("", GameRun.Label(buff, "GameWindow/board/combine1"));
        Assert.InRange(Num(buff, "GameWindow/diamondLabel"), 3, 20);
        Assert.NotEqual("00:00:00", GameRun.Label(buff, "Page_Buff/GameObject/IncomeWindow/Buff1/Label"));
        Assert.NotEqual("00:00:00", GameRun.Label(buff, "Page_Buff/GameObject/IncomeWindow/Buff2/Label"));
        Assert.Equal("2/3", GameRun.Label(shows[1], "Page_Roulette/GameObject/Times"));
        Assert.NotNull(GameRun.Label(shows[1], "Page_Award/GameObject/AwardLabel"));
        // 5/3 shows the Ads count keeps rising past the task's target of 3 instead of stopping
        // there.
        Assert.Equal("5/3", GameRun.Label(shows[2], "Page_Daily/GameObject/daily2/total/Label"));
    }

    /// <summary>
    /// The first Play buys a warrior, takes the free pack and one buff ad, drags the warrior from
    /// combine0 to battle0 and lets it fight for 30 s. The second Play on the same run starts the
    /// game again and compares the wallet, board, enemy, buff timer, Ads task and task records with
    /// the first run's last snapshot.
    /// </summary>
    [Fact]
    public void QuitAndStartAgainKeepsWalletBoardBuffsTasksAndLevels()
    {
        var run = new GameRun();
        var first = GameRun.Shows(run.Play(Shop + "wait 5\n" + FreePack +
            "click GameWindow/Buff\nwait 1\nclick Page_Buff/GameObject/IncomeWindow/Buff1/Ads\nwait 1\n" +
            "click Page_Buff/GameObject/BG/Close\nwait 2\ndrag GameWindow/board/combine0 GameWindow/board/battle0\nwait 30\n" +
            "click GameWindow/Daily\nwait 1\nshow"))[0];
        // Read after the first Play ends and before the second start can change it.
        string tasks = run.Saved("Game_TaskRecordValue");
        var next = GameRun.Shows(run.Play("wait 0.1\nshow\nclick GameWindow/Buff\nwait 1\nshow\nclick GameWindow/Daily\nwait 1\nshow"));
        // Coins may only grow between the two runs, while diamonds must match exactly.
        Assert.True(Num(next[0], "GameWindow/coinLabel") >= Num(first, "GameWindow/coinLabel"));
        Assert.Equal(Num(first, "GameWindow/diamondLabel"), Num(next[0], "GameWindow/diamondLabel"));
        Assert.Equal("1", GameRun.Label(next[0], "GameWindow/board/battle0"));
        Assert.Equal("", GameRun.Label(next[0], "GameWindow/board/combine0"));
        Assert.Equal(GameRun.Label(first, "GameWindow/battle/enemy"), GameRun.Label(next[0], "GameWindow/battle/enemy"));
        Assert.NotEqual("00:00:00", GameRun.Label(next[1], "Page_Buff/GameObject/IncomeWindow/Buff1/Label"));
        Assert.Equal(GameRun.Label(first, "Page_Daily/GameObject/daily2/total/Label"), GameRun.Label(next[2], "Page_Daily/GameObject/daily2/total/Label"));
        // Each start of the game counts once more for BossKillTimes (CKGame.StartGame); the rest is as it was.
        var before = Records(tasks);
        var after = Records(run.Saved("Game_TaskRecordValue"));
        // ++ on a missing key throws, so BossKillTimes must already be in the first run's record.
        // Assert.Equal then compares the two dictionaries entry by entry.
        before[(int)TaskType.BossKillTimes]++;
        Assert.Equal(before, after);
    }
}

/// <summary>
/// Rank, test mode and the rules under the reward jobs, on the game started in the test process.
/// </summary>
[Collection("game")]
public class RewardsGameTests
{
    /// <summary>
    /// Tests here share the live game through the xUnit collection "game", so they run one after
    /// another and must leave pages closed and flags reset. Wallet is the money manager that every
    /// balance helper below reads.
    /// </summary>
    static SLongMoneyManager Wallet => SingerObject<SLongMoneyManager>.inst;

    /// <summary>
    /// GetMoney returns the balance as a digit string, which is parsed to BigInteger so it can be
    /// used in arithmetic.
    /// </summary>
    static BigInteger Diamonds() => BigInteger.Parse(Wallet.GetMoney(SLongMoneyManager.MoneyType.Diamond));

    static BigInteger Coins() => BigInteger.Parse(Wallet.GetMoney(SLongMoneyManager.MoneyType.Money1));

    static void Click(string path)
    {
        // Delivers OnClick through NGUI's UICamera.Notify the way a tap would, then runs one frame
        // before the next assert reads the result.
        UICamera.Notify(EngineHost.FindPath(path), "OnClick", null);
        EngineHost.Frame();
    }

    /// <summary>
    /// Expects the object at path to carry a UILabel.
    /// </summary>
    static string Text(string path) => EngineHost.FindPath(path).GetComponent<UILabel>().text;

    // A warrior on the board when it earns nothing yet, so coin awards are above zero.
    static void AddWarrior()
    {
        // GetMoneyPerSecond returns a string, so zero income is compared as "0".
        if (SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(SceneThingManager.BigMapType.Earth, true) == "0")
        {
            SingerObject<SceneThingManager>.inst.ProduceNewThing(SceneThingManager.BigMapType.Earth, 1, false);
        }
    }

    static int BoardCount()
    {
        int count = 0;
        // Counts the Earth map's Combine slots that hold anything; GetThing gives 0 for an empty
        // slot.
        for (int i = 0; i < SceneThingManager.CombineCount; i++)
        {
            count += SingerObject<SceneThingManager>.inst.GetThing(SceneThingManager.BigMapType.Earth, SceneThingManager.SmallSceneType.Combine, i) != 0 ? 1 : 0;
        }
        return count;
    }

    /// <summary>
    /// A rival with a 24-digit score is submitted so it ranks above the player. Row 1 of the list
    /// and the footer must then both show the player at rank 2, with the wallet's coin string as
    /// the score.
    /// </summary>
    [Fact]
    public void RankPageListsSubmittedScoresWithThePlayersOwnRank()
    {
        RankServer.Submit("Top Rival", "999999999999999999999999");
        // Read before the page opens, so both money labels must match this value.
        string coins = Wallet.GetMoney(SLongMoneyManager.MoneyType.Money1);
        Click("GameWindow/Rank");
        EngineHost.Run(1);
        Assert.Equal("Top Rival", Text("Page_Rank/GameObject/listView/0/name"));
        Assert.Equal(SingerObject<PlayerInfo>.inst.GetName(), Text("Page_Rank/GameObject/listView/1/name"));
        Assert.Equal("2", Text("Page_Rank/GameObject/Player/rank"));
        Assert.Equal(coins, Text("Page_Rank/GameObject/listView/1/money/money"));
        Assert.Equal(coins, Text("Page_Rank/GameObject/Player/money/money"));
        Click("Page_Rank/GameObject/BG/Close");
    }

    /// <summary>
    /// Gives the JSON helper fixed text: the list comes from jsonInfo and the player's own entry
    /// from ownJsonInfo. A rank of 1500 shows as "1000+", and the footer takes the entry's
    /// ScoreStr. With Data null the rank still reads "1000+", and the footer falls back to the
    /// wallet's coins in SLongUnitTransform's display form.
    /// </summary>
    [Fact]
    public void RankJsonFillsTheListAndTheOwnEntryWithItsFallbacks()
    {
        Tools_JsonUtility json = Tools_JsonUtility.instance;
        json.jsonInfo = "[{\"no\":\"1\",\"username\":\"a\",\"scorestr\":\"50\"},{\"no\":\"2\",\"username\":\"b\",\"scorestr\":\"7\"}]";
        json.ownJsonInfo = "{\"Data\":{\"Rank\":\"1500\",\"ScoreStr\":\"3\"}}";
        // Both Get calls parse the fields set just above, and Show then fills the page from what
        // they parsed.
        json.GetJsonInfo();
        json.GetOwnJsonInfo();
        Assert.Equal(2, json.GetRankingListInfo.rankingLists.Count);
        Assert.Equal("b", json.GetRankingListInfo.rankingLists[1].username);
        Assert.Equal("7", json.GetRankingListInfo.rankingLists[1].scorestr);
        Page_Rank.inst.Show();
        EngineHost.Frame();
        Assert.Equal("1000+", Text("Page_Rank/GameObject/Player/rank"));
        Assert.Equal("3", Text("Page_Rank/GameObject/Player/money/money"));
        Page_Rank.inst.Hide();

        // An unknown player: the server answers {"Data":null}; the footer shows the wallet.
        json.jsonInfo = "[]";
        json.ownJsonInfo = RankServer.GetOwnJson("nobody " + Guid.NewGuid());
        json.GetJsonInfo();
        json.GetOwnJsonInfo();
        Assert.Empty(json.GetRankingListInfo.rankingLists);
        Assert.Null(json.GetOwnRankingListInfo.Data);
        Page_Rank.inst.Show();
        EngineHost.Frame();
        Assert.Equal("1000+", Text("Page_Rank/GameObject/Player/rank"));
        Assert.Equal(SingerObject<SLongUnitTransform>.inst.Transform(Wallet.GetMoney(SLongMoneyManager.MoneyType.Money1)), Text("Page_Rank/GameObject/Player/money/money"));
        Page_Rank.inst.Hide();
    }

    /// <summary>
    /// A rank avatar whose file is gone is downloaded again and cached again under its address.
    /// </summary>
    [Fact]
    public void RankAvatarIsCachedAgainWhenItsFileIsGone()
    {
        // Add caches the bytes under an address. After every file in _RankPicture is deleted,
        // GetPicture must give null, and a second Add with new bytes must be what it returns.
        PictureCache cache = new PictureCache();
        cache.Init();
        cache.Add("http://avatars/1.png", new byte[] { 1 });
        // Directory.GetFiles throws if the folder does not exist, so Init or Add must have created
        // it.
        foreach (string file in Directory.GetFiles(Application.persistentDataPath + "/_RankPicture"))
        {
            File.Delete(file);
        }
        Assert.Null(cache.GetPicture("http://avatars/1.png"));
        cache.Add("http://avatars/1.png", new byte[] { 2 });
        Assert.Equal(new byte[] { 2 }, cache.GetPicture("http://avatars/1.png"));
    }

    /// <summary>
    /// With IsTest false, the B key opens nothing. With it true, M, N, B, V and C each open their
    /// panel, animation, money window or effect, and V also adds at least 5,000,000 coins. The
    /// finally block turns test mode off and hides everything the keys opened.
    /// </summary>
    [Fact]
    public void TestModeShortcutsOpenTheirPanelsAndTheMoneyWindow()
    {
        CTProjectEntry.inst.IsTest = false;
        // Hidden first so that the later activeSelf check proves the key opened it.
        Page_BattleGridUnlockPanel.inst.Hide();
        EngineHost.PressKey(KeyCode.B);
        EngineHost.Frame();
        Assert.False(Page_BattleGridUnlockPanel.inst.gameObject.activeSelf);
        CTProjectEntry.inst.IsTest = true;
        try
        {
            EngineHost.PressKey(KeyCode.M);
            EngineHost.Frame();
            Assert.True(Page_PrinceUnLockPanel.inst.gameObject.activeSelf);
            EngineHost.PressKey(KeyCode.N);
            EngineHost.Frame();
            Assert.True(GameWindow.inst.princeSkeletonAnimation.gameObject.activeSelf);
            Assert.True(GameWindow.inst.helps.gameObject.activeSelf);
            EngineHost.PressKey(KeyCode.B);
            EngineHost.Frame();
            Assert.True(Page_BattleGridUnlockPanel.inst.gameObject.activeSelf);
            BigInteger coins = Coins();
            EngineHost.PressKey(KeyCode.V);
            EngineHost.Frame();
            Assert.True(GetMoneyWindow.inst.gameObject.activeSelf);
            // At least, because the board may also earn coins during the frame.
            Assert.True(Coins() >= coins + 5000000);
            EngineHost.PressKey(KeyCode.C);
            EngineHost.Frame();
            Assert.True(EngineHost.FindPath("messageParent/eff_hecheng(Clone)").activeSelf);
        }
        finally
        {
            CTProjectEntry.inst.IsTest = false;
            Page_PrinceUnLockPanel.inst.Hide();
            Page_BattleGridUnlockPanel.inst.Hide();
            GameWindow.inst.princeSkeletonAnimation.gameObject.SetActive(false);
            GameWindow.inst.helps.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The new day itself is the daily job's test; here the rules only the in-process game can
    /// reach: the spins refill and a VIP is paid once a day.
    /// </summary>
    [Fact]
    public void NewDayRefillsSpinsAndPaysVipOnlyOnce()
    {
        // The current instance is kept so it can be put back in finally.
        CacheDate game = CacheDate.instance;
        // A stored date two days back and one spin left set up a new day for the next CacheDate.
        PlayerPrefs.SetString("Date", DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd"));
        PlayerPrefs.SetInt("RouletteTimes", 1);
        BigInteger diamonds = Diamonds();
        SingerObject<PlayerInfo>.inst.IsVip = true;
        try
        {
            // The asserts follow AddComponent with no frame run in between, so the new-day check
            // happens as the component is added: spins refill to 3 and the VIP diamonds are paid.
            CacheDate day = EngineHost.CreatePlaceholder("NewDay").AddComponent<CacheDate>();
            Assert.Equal(3, day.RouletteTimes);
            Assert.Equal(diamonds + CTProjectEntry.gameSetting.Vip_DailyDiamonds, Diamonds());

            // Started again the same day: nothing is paid again.
            EngineHost.CreatePlaceholder("SameDay").AddComponent<CacheDate>();
            // The first CacheDate has already handled today, so the second one adds nothing.
            Assert.Equal(diamonds + CTProjectEntry.gameSetting.Vip_DailyDiamonds, Diamonds());
        }
        finally
        {
            SingerObject<PlayerInfo>.inst.IsVip = false;
            CacheDate.instance = game;
        }
    }

    /// <summary>
    /// Row 2 awards 10 diamonds and row 4 one hour of coins. Each is paid when Confirm is clicked,
    /// and a second Confirm pays nothing more.
    /// </summary>
    [Fact]
    public void RouletteCoinAndDiamondRowsPayOnceOnConfirm()
    {
        AddWarrior();
        Page_Roulette.inst.FinishCallBack(2);
        EngineHost.Run(1);
        // The award label shows the amount after an x.
        Assert.Equal("x10", Text("Page_Award/GameObject/Num"));
        BigInteger diamonds = Diamonds();
        Click("Page_Award/GameObject/Confirm");
        Click("Page_Award/GameObject/Confirm");
        Assert.Equal(diamonds + 10, Diamonds());
        EngineHost.Run(1);

        // One hour of income is coins per second times 3600; for example, 12 a second gives 43200.
        string hour = SLongNumberCalculator.multiply(SingerObject<GetMoneyManager>.inst.GetMoneyPerSecond(SceneThingManager.BigMapType.Earth, true), 3600);
        Assert.NotEqual("0", hour);
        BigInteger coins = Coins();
        Page_Roulette.inst.FinishCallBack(4);
        EngineHost.Run(1);
        Assert.Equal("x" + SingerObject<SLongUnitTransform>.inst.Transform(hour), Text("Page_Award/GameObject/Num"));
        // Not paid yet before Confirm; one second of income stays far below an hour's.
        Assert.True(Coins() < coins + BigInteger.Parse(hour));
        Click("Page_Award/GameObject/Confirm");
        Assert.True(Coins() >= coins + BigInteger.Parse(hour));
        EngineHost.Run(1);
    }

    /// <summary>
    /// Rows 3 and 5 add 60 s to the Five and AtkSpeed buffs at once, before Confirm, and the award
    /// page shows no amount. For row 6, the board is counted before Confirm, after Confirm and
    /// after the page's Close.
    /// </summary>
    [Fact]
    public void RouletteBuffRowsAndTheWarriorRowAreGrantedAtOnce()
    {
        BuffManager buffs = SingerObject<BuffManager>.inst;
        int five = buffs.GetBuffTime(BuffManager.BuffType.Five);
        int speed = buffs.GetBuffTime(BuffManager.BuffType.AtkSpeed);
        Page_Roulette.inst.FinishCallBack(3);
        Page_Roulette.inst.FinishCallBack(5);
        // The lower bound of 59 allows one second of the timer running down between the two reads.
        Assert.InRange(buffs.GetBuffTime(BuffManager.BuffType.Five), five + 59, five + 60);
        Assert.InRange(buffs.GetBuffTime(BuffManager.BuffType.AtkSpeed), speed + 59, speed + 60);
        Assert.Equal("", Text("Page_Award/GameObject/Num"));
        Click("Page_Award/GameObject/Confirm");
        EngineHost.Run(1);

        // The warrior comes onto the board when the wheel's page closes.
        Page_Roulette.inst.Show();
        EngineHost.Run(1);
        int board = BoardCount();
        Page_Roulette.inst.FinishCallBack(6);
        Click("Page_Award/GameObject/Confirm");
        EngineHost.Run(1);
        Assert.Equal(board, BoardCount());
        Click("Page_Roulette/GameObject/BG/Close");
        EngineHost.Run(1);
        Assert.Equal(board + 1, BoardCount());
        // Runs the game for autoOpenCD seconds before the next test uses it.
        EngineHost.Run(CTProjectEntry.gameSetting.autoOpenCD);
    }

    /// <summary>
    /// Shop2 without payment leaves both the diamonds and the page as they were. With
    /// AndroidJavaObject.TestPaid set, the same click pays 180 diamonds within a frame. The flag is
    /// cleared in finally so that later purchases stay unpaid.
    /// </summary>
    [Fact]
    public void UnpaidPurchaseGrantsNothingAndAPaidOneGrantsItsPack()
    {
        Page_Diamonds.inst.Show();
        EngineHost.Run(1);
        BigInteger diamonds = Diamonds();
        Click("Page_Diamonds/GameObject/Shop2/btn");
        EngineHost.Run(1);
        Assert.Equal(diamonds, Diamonds());
        Assert.True(Page_Diamonds.inst.gameObject.activeSelf);

        AndroidJavaObject.TestPaid = true;
        try
        {
            Click("Page_Diamonds/GameObject/Shop2/btn");
            EngineHost.Frame();
            Assert.Equal(diamonds + 180, Diamonds());
        }
        finally
        {
            AndroidJavaObject.TestPaid = false;
        }
        Page_Diamonds.inst.Hide();
        EngineHost.Run(1);
    }

    /// <summary>
    /// Diamonds are spent down to 0 first, so the Diamond button has too few and opens the diamond
    /// shop over the gift page, which stays open. With 10 added, the same button pays 10 for the
    /// award and closes the page. A 10-diamond award leaves 10 (10 - 10 + 10); any other award
    /// leaves 0 and adds a warrior or at least 600 coins.
    /// </summary>
    [Fact]
    public void GiftPagePaysForDiamondsOrSendsToTheDiamondShop()
    {
        AddWarrior();
        // Spends the whole balance, whatever it is, which leaves exactly 0.
        Wallet.UseMoney(Wallet.GetMoney(SLongMoneyManager.MoneyType.Diamond), SLongMoneyManager.MoneyType.Diamond);
        Page_Fixed.inst.Show();
        EngineHost.Run(1);
        Click("Page_Fixed/GameObject/Diamond");
        Assert.True(Page_Diamonds.inst.gameObject.activeSelf);
        Assert.True(Page_Fixed.inst.gameObject.activeSelf);
        Page_Diamonds.inst.Hide();

        Wallet.AddMoney("10", SLongMoneyManager.MoneyType.Diamond);
        // Read before paying, since the page closes once it pays.
        string award = Text("Page_Fixed/GameObject/Content");
        BigInteger coins = Coins();
        int board = BoardCount();
        Click("Page_Fixed/GameObject/Diamond");
        EngineHost.Run(1 + CTProjectEntry.gameSetting.autoOpenCD);
        Assert.False(Page_Fixed.inst.gameObject.activeSelf);
        if (award == "10 diamonds")
        {
            Assert.Equal(10, Diamonds());
        }
        else
        {
            Assert.Equal(0, Diamonds());
            Assert.True(award == "A warrior" ? BoardCount() == board + 1 : Coins() >= coins + 600);
        }
    }
}
