/*
 * Checks the game's coins, shop, eggs, merging, rare boxes, offline earnings and saved settings in
 * two ways. EconomyJobTests builds text scripts of click, drag, wait and show lines and plays them
 * through GameRun. It then reads label text from the snapshot dictionaries that each show line
 * produces, in order. Some of these tests first write a PlayerPrefs.json into the run's DataDir so
 * that the run starts from a prepared save. EconomyRuleTests calls the managers directly; its
 * tests share the "game" xUnit collection, so they never run in parallel while they use the
 * SingerObject singletons and PlayerPrefs.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// Coins, the shop and the merge board run from the example start.
/// </summary>
public class EconomyJobTests
{
    /// <summary>
    /// Prefix for board slots; slot names such as combine0 or battle1 are appended to it.
    /// </summary>
    const string Board = "GameWindow/board/";
    /// <summary>
    /// Prefix for shop rows; a row number and "/buy" are appended to reach its button.
    /// </summary>
    const string Row = "Page_Shop/GameObject/roleView/";
    // A new player has no coins: the shop's free row gives the first warrior after its ad.
    const string FreeWarrior = "click GameWindow/Shop\nwait 1\nclick " + Row + "1/buy\nwait 6\n";
    // The first warrior fights in battle0 and wins the first bosses' coins.
    const string WinBosses = FreeWarrior + "drag " + Board + "combine0 " + Board + "battle0\nwait 120\n";

    /// <summary>
    /// Builds one script line, for example Buy(2) gives "click
    /// Page_Shop/GameObject/roleView/2/buy\n". Every helper ends in a newline so the lines can be
    /// joined by plain concatenation.
    /// </summary>
    static string Buy(int row)
    {
        return "click " + Row + row + "/buy\n";
    }

    /// <summary>
    /// Both slot names get the board prefix, so Drag("combine0", "battle0") drags between two board
    /// paths.
    /// </summary>
    static string Drag(string from, string to)
    {
        return "drag " + Board + from + " " + Board + to + "\n";
    }

    /// <summary>
    /// Shorthand for the label text that GameRun.Label reads at a path in one snapshot.
    /// </summary>
    static string L(Dictionary<string, string> show, string path)
    {
        return GameRun.Label(show, path);
    }

    /// <summary>
    /// A label such as "2.37K" as a number.
    /// </summary>
    static double Num(string text)
    {
        // The last character's place in "KMBT" picks the power of 1000. For "2.37K", K is at index
        // 0, so the result is 2.37 × 1000^1 = 2370. A label with no suffix is parsed whole.
        string units = "KMBT";
        int unit = units.IndexOf(text[text.Length - 1]);
        return unit < 0 ? double.Parse(text, CultureInfo.InvariantCulture)
            : double.Parse(text.Substring(0, text.Length - 1), CultureInfo.InvariantCulture) * System.Math.Pow(1000, unit + 1);
    }

    /// <summary>
    /// A page counts as shown only when some key lies under root plus a slash, so only a child path
    /// of the page counts.
    /// </summary>
    static bool Shows(Dictionary<string, string> show, string root)
    {
        return show.Keys.Any(k => k.StartsWith(root + "/"));
    }

    /// <summary>
    /// A run whose save has every open slot taken: combine0 holds the given level (negative: an
    /// egg), the other slots and battle0 level 1 warriors; key is saved as value too.
    /// </summary>
    static GameRun FullBoard(int combine0, string key, string value)
    {
        // The save puts 12 "index=level" pairs joined by "&" under Game_board_0_0. For combine0 =
        // -2 this gives "0=-2&1=1&…&11=1". Game_board_0_1 holds level 1 at index 0 and 0 at the
        // other three.
        var run = new GameRun();
        var strings = new JsonObject
        {
            ["Game_board_0_0"] = string.Join("&", Enumerable.Range(0, 12).Select(i => i + "=" + (i == 0 ? combine0 : 1))),
            ["Game_board_0_1"] = "0=1&1=0&2=0&3=0",
            [key] = value,
        };
        // Written before Play, with the values nested under "strings", so the run loads this board
        // instead of a new one.
        File.WriteAllText(Path.Combine(run.DataDir, "PlayerPrefs.json"), new JsonObject { ["strings"] = strings }.ToJsonString());
        return run;
    }

    [Fact]
    public void IncomeIsPaidEachSecond()
    {
        // Two snapshots taken ten seconds apart, after the free warrior has hatched.
        var shows = GameRun.Shows(new GameRun().Play(FreeWarrior + "show\nwait 10\nshow"));
        Assert.Equal("1", L(shows[0], Board + "combine0"));
        Assert.Equal("1/s", L(shows[0], "GameWindow/incomeLabel"));
        // A warrior earning 1/s for 10 seconds must add exactly 10 coins between the two
        // snapshots.
        Assert.Equal(10, Num(L(shows[1], "GameWindow/coinLabel")) - Num(L(shows[0], "GameWindow/coinLabel")));
    }

    [Fact]
    public void ShopSellsFreeCoinAndDiamondRowsAndShowsLockedOnes()
    {
        // Snapshots in order: s[0] is the new shop. s[1] is after a free buy and a 100-coin click.
        // s[2] is the shop after the bosses' coins, and s[3] is after one paid buy. s[4] is the
        // shop once level 4 is reached, s[5] is after clicks on rows 4, 3 and 2, and s[6] is after
        // a second click on the diamond row.
        string script = "click GameWindow/Shop\nwait 1\nshow\n" + Buy(1) + "wait 1\n" + Buy(1) + "wait 6\nshow\n"
            + Drag("combine0", "battle0") + "wait 120\nclick GameWindow/Shop\nwait 1\nshow\n" + Buy(1) + "wait 1\nshow\n"
            // six more level 1 warriors, merged up to level 4 (the rare box at level 2 takes the diamonds)
            + string.Concat(Enumerable.Repeat(Buy(1), 6)) + "wait 5\n"
            + Drag("combine0", "combine1") + "click Page_RareBox/GameObject/Diamond\nwait 5\n"
            + Drag("combine2", "combine3") + Drag("combine4", "combine5") + Drag("combine6", "battle0")
            + Drag("combine0", "combine1") + "click Page_RareBox/GameObject/BG/Close\n"
            + Drag("combine3", "combine5") + Drag("combine1", "combine5") + "wait 1\nclick Page_RareBox/GameObject/BG/Close\n"
            + "click GameWindow/Shop\nwait 1\nshow\n" + Buy(4) + Buy(3) + Buy(2) + "wait 1\nshow\n" + Buy(2) + "wait 1\nshow";
        var s = GameRun.Shows(new GameRun().Play(script));
        Assert.Equal("FREE", L(s[0], Row + "1/buy/money"));
        // the free row gave an egg that hatched; the 100 coin row is grey and took no click
        Assert.Equal("1", L(s[1], Board + "combine0"));
        Assert.Equal("", L(s[1], Board + "combine1"));
        Assert.Equal("100", L(s[1], Row + "1/buy/money"));
        Assert.Equal("[ui_common_button_gray] (click)", s[1][Row + "1/buy"]);
        // after the bosses' coins the row is green; buying takes 100 coins, raises the price, lays an egg
        Assert.Equal("[ui_common_button_green] (click)", s[2][Row + "1/buy"]);
        // A range rather than exactly 100, because income keeps arriving during the one-second
        // wait between s[2] and s[3].
        Assert.InRange(Num(L(s[2], "GameWindow/coinLabel")) - Num(L(s[3], "GameWindow/coinLabel")), 90, 110);
        Assert.Equal("120", L(s[3], Row + "1/buy/money"));
        Assert.Equal("egg", L(s[3], Board + "combine0"));
        // highest level 4: level 2 for diamonds, level 3 needs level 5, level 4 unknown
        Assert.Equal("4", L(s[4], Board + "combine5"));
        Assert.Equal("10", L(s[4], Row + "2/buy/money"));
        Assert.Equal("[ui_common_icon_diamond]", s[4][Row + "2/buy/type"]);
        Assert.Equal("LV 5", L(s[4], Row + "3/buy/money"));
        Assert.Equal("???", L(s[4], Row + "4/buy/money"));
        Assert.Equal("10", L(s[4], "GameWindow/diamondLabel"));
        // the locked rows took no click; the diamond row paid 10 diamonds for an egg
        Assert.Equal("0", L(s[5], "GameWindow/diamondLabel"));
        Assert.Equal("egg", L(s[5], Board + "combine0"));
        Assert.Equal("", L(s[5], Board + "combine1"));
        Assert.False(Shows(s[5], "Page_Diamonds"));
        // without diamonds the diamond row opens the diamond store
        Assert.True(Shows(s[6], "Page_Diamonds"));

        // on a full board the free row's ad gives nothing and the row stays free until a slot is
        var f = GameRun.Shows(FullBoard(1, "Game_boardMaxLvl", "0=2").Play("click GameWindow/Shop\nwait 1\n" + Buy(1) + "wait 1\nshow\n"
            + Drag("combine0", "combine1") + Buy(1) + "wait 1\nshow"));
        Assert.Equal("FREE", L(f[0], Row + "1/buy/money"));
        Assert.Equal("1", L(f[0], Board + "combine0"));
        Assert.Equal("egg", L(f[1], Board + "combine0"));
        Assert.Equal("100", L(f[1], Row + "1/buy/money"));
    }

    [Fact]
    public void EggsOpenOnClickAndByThemselves()
    {
        // s[0]: egg from the free row; s[1]: after clicking it. The 110-second wait earns the 100
        // coins for the next buy. That egg lands in combine1 (s[2]) and hatches by itself within 4
        // seconds (s[3]).
        string script = "click GameWindow/Shop\nwait 1\n" + Buy(1) + "wait 1\nshow\nclick " + Board + "combine0\nshow\n"
            + "wait 110\nclick GameWindow/Shop\nwait 1\n" + Buy(1) + "wait 1\nshow\nwait 4\nshow";
        var s = GameRun.Shows(new GameRun().Play(script));
        Assert.Equal("egg", L(s[0], Board + "combine0"));
        Assert.Equal("1", L(s[1], Board + "combine0"));
        Assert.Equal("egg", L(s[2], Board + "combine1"));
        Assert.Equal("1", L(s[3], Board + "combine1"));
    }

    [Fact]
    public void MergeCountsTasksAndDifferentLevelsSwap()
    {
        // The free warrior and 110 seconds of income pay for a second level 1, which is hatched
        // and merged to level 2 in combine1 (s[0]). Task and daily counters are read in s[1]. A
        // later level 1 dragged onto the level 2 swaps places instead of merging (s[2]).
        string script = FreeWarrior + "wait 110\nclick GameWindow/Shop\nwait 1\n" + Buy(1) + "click " + Board + "combine1\n"
            + Drag("combine0", "combine1") + "show\nclick GameWindow/Task\nwait 1\nclick GameWindow/Daily\nwait 1\nshow\n"
            + "wait 45\nclick GameWindow/Shop\nwait 1\n" + Buy(1) + "click " + Board + "combine0\n" + Drag("combine0", "combine1") + "show";
        var s = GameRun.Shows(new GameRun().Play(script));
        Assert.Equal("", L(s[0], Board + "combine0"));
        Assert.Equal("2", L(s[0], Board + "combine1"));
        // The merge effect shows the role_1 sprite because two level 1 warriors were merged.
        Assert.Equal("[role_1]", s[0][Board + "CombineEffectComponent(Clone)/leftAni/battleSp"]);
        Assert.Equal("1/2", L(s[1], "Page_Task(Clone)/GameObject/listView/3/total/Label"));
        Assert.Equal("1/5", L(s[1], "Page_Daily/GameObject/daily1/total/Label"));
        Assert.Equal("2", L(s[2], Board + "combine0"));
        Assert.Equal("1", L(s[2], Board + "combine1"));
    }

    [Fact]
    public void LockedBattleSlotIsBoughtThroughItsPanel()
    {
        string panel = "Page_BattleGridUnlockPanel/GameObject/";
        // s[0]: panel for locked battle1. s[1]: after clicking unlock with no coins. After
        // WinBosses, s[2] reopens the panel and s[3] is after a paid unlock.
        string script = "click " + Board + "battle1\nwait 1\nshow\nclick " + panel + "unlock\nwait 1\nshow\nclick " + panel + "close\n"
            + WinBosses + "click " + Board + "battle1\nwait 1\nshow\nclick " + panel + "unlock\nwait 1\nshow";
        var s = GameRun.Shows(new GameRun().Play(script));
        Assert.Equal("500", L(s[0], panel + "unlock/label"));
        // without the coins the button takes no click
        Assert.Equal("locked", L(s[1], Board + "battle1"));
        Assert.True(Shows(s[1], "Page_BattleGridUnlockPanel"));
        Assert.Equal("locked", L(s[2], Board + "battle1"));
        Assert.Equal("", L(s[3], Board + "battle1"));
        // A range around the 500 price, because income keeps arriving during the wait.
        Assert.InRange(Num(L(s[2], "GameWindow/coinLabel")) - Num(L(s[3], "GameWindow/coinLabel")), 490, 510);
        Assert.False(Shows(s[3], "Page_BattleGridUnlockPanel"));
    }

    /// <summary>
    /// A run that left a warrior earning 1 coin a second, then three restarts an hour later (the
    /// saved last time moved back): Close pays once, the ad twice, 20 diamonds (put in the save)
    /// three times.
    /// </summary>
    [Fact]
    public void OfflineEarningsArePaidOnceTwiceOrThrice()
    {
        // One run leaves a saved warrior earning 1 coin a second. Every later run starts from a
        // copy of that save.
        var first = new GameRun();
        first.Play(FreeWarrior);
        string[] clicks = { "wait 3\nclick Page_Offline/GameObject/BG/Close", "click Page_Offline/GameObject/Ads", "click Page_Offline/GameObject/Diamond" };
        for (int times = 1; times <= 3; times++)
        {
            var run = new GameRun();
            JsonNode prefs = JsonNode.Parse(File.ReadAllText(Path.Combine(first.DataDir, "PlayerPrefs.json")));
            // The saved offline time is moved an hour back, so each restart finds 3600 seconds
            // away; the diamonds are reset to 20 in every copy.
            prefs["strings"]["Game_offLineTime"] = (System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3600).ToString();
            prefs["strings"]["Game_money_Diamond"] = "20";
            File.WriteAllText(Path.Combine(run.DataDir, "PlayerPrefs.json"), prefs.ToJsonString());
            // Read from the first run's save, so every pass measures from the same base.
            long before = long.Parse(first.Saved("Game_money_Money1"));
            var s = GameRun.Shows(run.Play("show\n" + clicks[times - 1] + "\nwait 1\nshow"));
            // 3600 seconds at 1 coin a second, formatted as 3.6K.
            Assert.Equal("3.6K", L(s[0], "Page_Offline/GameObject/Money"));
            Assert.False(Shows(s[1], "Page_Offline/GameObject"));
            // times is the multiplier under test: Close pays 1×, the ad 2× and the diamonds 3× the
            // 3600 coins.
            long gained = long.Parse(run.Saved("Game_money_Money1")) - before - 3600 * times;
            // the warrior keeps earning 1 a second while the page is open
            Assert.InRange(gained, 0, 20);
            // Only the third path, the diamond button, spends the 20 diamonds.
            Assert.Equal(times == 3 ? "0" : "20", run.Saved("Game_money_Diamond"));
        }
    }

    [Fact]
    public void RareBoxOfferedAtNewHighestLevelGivesWarriorByAdNotByClose()
    {
        // Half the boss wait still pays for three coin buys. The hatched level 1 dragged onto
        // battle0 merges into a level 2, the first new highest, so the box opens (s[0]). After
        // Close (s[1]), merging again gives a level 3 on battle0 and another offer (s[2]). The
        // ad's reward lands in combine0 (s[3]).
        string script = WinBosses.Replace("wait 120", "wait 60") + "click GameWindow/Shop\nwait 1\n" + Buy(1) + Buy(1) + Buy(1)
            + "click " + Board + "combine0\nclick " + Board + "combine1\nclick " + Board + "combine2\n"
            + Drag("combine0", "battle0") + "show\nclick Page_RareBox/GameObject/BG/Close\nwait 1\nshow\n"
            + Drag("combine1", "combine2") + Drag("combine2", "battle0") + "show\nclick Page_RareBox/GameObject/Ads\nwait 1\nshow";
        var s = GameRun.Shows(new GameRun().Play(script));
        // level 2 reached: a level 2 warrior for its 10 diamonds or an ad
        Assert.Equal("2", L(s[0], "Page_RareBox/GameObject/Award/Data/Level/Label"));
        Assert.Equal("10", L(s[0], "Page_RareBox/GameObject/Diamond/diamond"));
        Assert.False(Shows(s[1], "Page_RareBox"));
        Assert.Equal("", L(s[1], Board + "combine0"));
        Assert.True(Shows(s[2], "Page_RareBox"));
        Assert.Equal("3", L(s[3], Board + "battle0"));
        Assert.Equal("egg", L(s[3], Board + "combine0"));
        Assert.False(Shows(s[3], "Page_RareBox"));

        // on a full board the bought warrior waits, saved, in AwardPlaneManager until slots are free;
        // the ad path adds one more and both are placed
        var full = FullBoard(-2, "Game_money_Diamond", "15");
        var f = GameRun.Shows(full.Play("click " + Board + "combine0\nwait 1\nclick Page_RareBox/GameObject/Diamond\nwait 1\nshow"));
        Assert.Equal("5", L(f[0], "GameWindow/diamondLabel"));
        Assert.Equal("2", L(f[0], Board + "combine0"));
        // No slot is free, so the reward is only counted in the save.
        Assert.Equal("1", full.Saved("Game_awardPlaneCount"));
        // The same run is played again, so its save carries over. combine1 onto combine2 makes a
        // level 2 and frees combine1; combine2 onto combine0 makes a level 3 and frees combine2.
        // The ad then fills both free slots, and the saved count drops to 0.
        f = GameRun.Shows(full.Play(Drag("combine1", "combine2") + Drag("combine2", "combine0") + "click Page_RareBox/GameObject/Ads\nwait 1\nshow"));
        Assert.Equal("3", L(f[0], Board + "combine0"));
        Assert.Equal("egg", L(f[0], Board + "combine1"));
        Assert.Equal("egg", L(f[0], Board + "combine2"));
        Assert.Equal("0", full.Saved("Game_awardPlaneCount"));
    }

    [Fact]
    public void IllustrationAndInformationPagesAndSoundSwitchesPersist()
    {
        string info = "Page_Information/GameObject/";
        string ill = "Page_Illustration/GameObject/";
        var run = new GameRun();
        // The same run is played a second time to check that the name and both sound switches
        // survive in its save.
        var s = GameRun.Shows(run.Play(WinBosses + "click GameWindow/Information\nwait 1\nshow\nclick " + info + "Window/Sound/Btn\nclick "
            + info + "Window/Music/Btn\nshow\nclick GameWindow/Illustration\nwait 1\nshow\nclick " + ill + "Level\nwait 1\nshow"));
        var again = GameRun.Shows(run.Play("click GameWindow/Information\nwait 1\nshow"));
        Assert.StartsWith("Player", L(s[0], info + "Window/Name/Label"));
        Assert.Equal("1/", L(s[0], info + "Money/Label1"));
        Assert.Equal("[ui_information_button_on] (click)", s[0][info + "Window/Sound/Btn"]);
        Assert.Equal("[ui_information_button_off] (click)", s[1][info + "Window/Sound/Btn"]);
        Assert.Equal("[ui_information_button_off] (click)", s[1][info + "Window/Music/Btn"]);
        // warriors reached (level 1 only) and battle levels passed
        Assert.Equal("1", L(s[2], ill + "CharacterView/1/unlock/level"));
        // Only level 1 was reached, so the level 2 entry has no unlock key at all.
        Assert.False(s[2].ContainsKey(ill + "CharacterView/2/unlock/level"));
        Assert.Equal("1", L(s[3], ill + "LevelView/1/unlock/level"));
        Assert.Equal(L(s[0], info + "Window/Name/Label"), L(again[0], info + "Window/Name/Label"));
        Assert.Equal("[ui_information_button_off] (click)", again[0][info + "Window/Sound/Btn"]);
        Assert.Equal("[ui_information_button_off] (click)", again[0][info + "Window/Music/Btn"]);
    }
}

/// <summary>
/// The rules the economy jobs rest on, called in process.
/// </summary>
[Collection("game")]
public class EconomyRuleTests
{
    /// <summary>
    /// Every rule test uses the Earth map.
    /// </summary>
    const SceneThingManager.BigMapType Map = SceneThingManager.BigMapType.Earth;

    [Fact]
    public void BigNumbersAddSubtractMultiplyAndCompare()
    {
        // The calculator works on decimal strings longer than a long can hold. sub can go below
        // zero, as "99" − "100" gives "-1".
        string big = "123456789012345678901234567890";
        Assert.Equal("123456789012345678901234567891", SLongNumberCalculator.add(big, "1"));
        Assert.Equal("-1", SLongNumberCalculator.sub("99", "100"));
        Assert.Equal("0", SLongNumberCalculator.sub(big, big));
        Assert.Equal("370370367037037036703703703670", SLongNumberCalculator.multiply(big, 3));
        // Compares as 1 (bigger), 0 (equal) or -1 (smaller), even when the two strings have
        // different lengths.
        Assert.Equal(1, SLongNumberCalculator.num1BiggerThanNum2(big, "99999999999999999999"));
        Assert.Equal(0, SLongNumberCalculator.num1BiggerThanNum2("500", "500"));
        Assert.Equal(-1, SLongNumberCalculator.num1BiggerThanNum2("99", "100"));
    }

    [Theory]
    [InlineData("999", "999")]
    [InlineData("1000", "1K")]
    [InlineData("1500", "1.5K")]
    [InlineData("999999", "999.99K")]
    [InlineData("1000000000000000", "1aa")]
    public void UnitFormattingAtTheBoundaries(string num, string text)
    {
        // 999999 gives "999.99K", not a rounded "1000K", so the fraction is cut at two places.
        // 10^15 goes past the single-letter units to "1aa".
        Assert.Equal(text, SingerObject<SLongUnitTransform>.inst.Transform(num));
    }

    /// <summary>
    /// A warrior on the shared game's board.
    /// </summary>
    static void Place(SceneThingManager stm, int lvl)
    {
        // Uses the shared singleton board, so the warrior stays for later tests in the collection.
        SceneAndIndex sai = stm.ProduceNewThing(Map, lvl, false);
        Assert.NotNull(sai);
        ObjectPoolManager.inst.ReturnPool(sai);
    }

    static (SceneThingManager.SmallSceneType, int) Put(SceneThingManager stm, int lvl)
    {
        // Returns the slot that ProduceNewThing chose; it expects a free slot to exist.
        SceneAndIndex sai = stm.ProduceNewThing(Map, lvl, false);
        return (sai.smallScene, sai.index);
    }

    static int Drag(SceneThingManager stm, (SceneThingManager.SmallSceneType, int) from, (SceneThingManager.SmallSceneType, int) to)
    {
        // As the rule tests show, the result is the new level after a merge, 0 after a move or
        // swap, and -1 when the drag is refused.
        return stm.DragThing(Map, from.Item1, from.Item2, to.Item1, to.Item2);
    }

    static int At(SceneThingManager stm, (SceneThingManager.SmallSceneType, int) slot)
    {
        return stm.GetThing(Map, slot.Item1, slot.Item2);
    }

    [Fact]
    public void SameLevelsMergeOtherLevelsSwapAndTheTopLevelStays()
    {
        // A fresh manager, not the singleton, so this board starts empty. Two level 3 warriors
        // merge into a 4 at b. Moving b into the empty a gives 0, and dragging from the now-empty
        // b is refused. A level 2 onto the 4 swaps them, and a slot dragged onto itself is
        // refused.
        var stm = new SceneThingManager();
        var a = Put(stm, 3);
        var b = Put(stm, 3);
        Assert.Equal(4, Drag(stm, a, b));
        Assert.Equal(0, At(stm, a));
        Assert.Equal(4, At(stm, b));
        Assert.Equal(0, Drag(stm, b, a));
        Assert.Equal(4, At(stm, a));
        Assert.Equal(0, At(stm, b));
        Assert.Equal(-1, Drag(stm, b, a));
        var c = Put(stm, 2);
        Assert.Equal(0, Drag(stm, c, a));
        Assert.Equal(2, At(stm, a));
        Assert.Equal(4, At(stm, c));
        Assert.Equal(-1, Drag(stm, a, a));
        // Two level 8 warriors refuse to merge, and both stay where they are.
        var top1 = Put(stm, 8);
        var top2 = Put(stm, 8);
        Assert.Equal(-1, Drag(stm, top1, top2));
        Assert.Equal(8, At(stm, top1));
        Assert.Equal(8, At(stm, top2));
        // Battle slot 3 starts locked, so dropping a warrior on it is refused.
        Assert.True(stm.IsBattleSlotLocked(Map, 3));
        Assert.Equal(-1, Drag(stm, top1, (SceneThingManager.SmallSceneType.Battle, 3)));
    }

    [Fact]
    public void FullBoardTakesNothingMoreAndLeavesLockedSlotsEmpty()
    {
        var stm = new SceneThingManager();
        int placed = 0;
        // The cap of 20 ends the loop even if the board never fills; placed < 20 then proves that
        // ProduceNewThing returned null first.
        while (placed < 20 && stm.ProduceNewThing(Map, 1, false) != null)
        {
            placed++;
        }
        Assert.True(placed < 20);
        for (int i = 0; i < SceneThingManager.CombineCount; i++)
        {
            Assert.NotEqual(0, stm.GetThing(Map, SceneThingManager.SmallSceneType.Combine, i));
        }
        for (int i = 0; i < SceneThingManager.BattleCount; i++)
        {
            // Each battle slot is empty exactly when it is locked, so filling used every unlocked
            // battle slot and no locked one.
            Assert.Equal(stm.IsBattleSlotLocked(Map, i), stm.GetThing(Map, SceneThingManager.SmallSceneType.Battle, i) == 0);
        }
        // Passing true instead of false still yields null once the board is full.
        Assert.Null(stm.ProduceNewThing(Map, 1, true));
    }

    [Fact]
    public void OfflineEarningsForAnHourAwayArePaidOnce()
    {
        SceneThingManager stm = SingerObject<SceneThingManager>.inst;
        GetMoneyManager income = SingerObject<GetMoneyManager>.inst;
        // Places a level 1 warrior only when the shared game earns nothing, so that an hour away
        // has something to pay.
        if (income.GetMoneyPerSecond(Map, false) == "0")
        {
            Place(stm, 1);
        }
        string key = Application.productName + "_offLineTime";
        // Set before Init, so the new manager finds the player away for an hour.
        PlayerPrefs.SetString(key, (UtilsTime.GetNowSecond() - 3600).ToString());
        var offline = new OffLineMoneyManager();
        offline.Init();
        Page_Offline.inst.Hide();
        SLongMoneyManager wallet = SingerObject<SLongMoneyManager>.inst;
        string before = wallet.GetMoney(SLongMoneyManager.MoneyType.Money1);
        // Called twice with "100" and 3, yet the wallet grows by 300 only once, so a second take
        // pays nothing.
        offline.TakeOffLineMoneyKown("100", 3);
        offline.TakeOffLineMoneyKown("100", 3);
        Assert.Equal(SLongNumberCalculator.add(before, "300"), wallet.GetMoney(SLongMoneyManager.MoneyType.Money1));
        // a saved time in the future (clock turned back) offers nothing
        PlayerPrefs.SetString(key, (UtilsTime.GetNowSecond() + 3600).ToString());
        var back = new OffLineMoneyManager();
        back.Init();
        Assert.False(Page_Offline.inst.gameObject.activeSelf);
        back.TakeOffLineMoneyKown("100", 1);
        Assert.Equal(SLongNumberCalculator.add(before, "300"), wallet.GetMoney(SLongMoneyManager.MoneyType.Money1));
    }
}
