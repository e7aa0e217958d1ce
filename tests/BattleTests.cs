/*
 * Two test classes drive the game. BattleTests plays each case as a fresh GameRun script made of
 * lines such as "click path", "drag from to", "wait seconds" and "show". It then reads label texts
 * by hierarchy path from the snapshots that GameRun.Shows returns, one dictionary per "show" in
 * script order. BattleRuleTests shares one started game through the "game" collection. It calls
 * managers such as BattleManager, BuffManager, SLongMoneyManager and TaskManager directly, and
 * moves time with EngineHost.Frame and EngineHost.Run. Because that state is shared, those tests
 * end the buffs they rely on before asserting, and often again afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Battle, bosses, buffs, skills and tasks run from the example start. With no warrior
/// in a battle slot a tap hits for 10: 14 taps beat level 1's five enemies, 15 more its boss.
/// </summary>
public class BattleTests
{
    const string Enemy = "GameWindow/battle/enemy";
    const string Hp = "GameWindow/battle/hp";
    const string Coins = "GameWindow/coinLabel";
    /// <summary>
    /// Page prefixes end in "/" so a child name can be appended directly. Pages that were
    /// instantiated carry the "(Clone)" that cloning adds to a name; Page_Buff and Page_Shop paths
    /// do not.
    /// </summary>
    const string Victory = "Page_Victory(Clone)/GameObject/";
    const string Buff = "Page_Buff/GameObject/IncomeWindow/";
    const string Skill2 = "Page_Skill(Clone)/GameObject/SkillWindow/Skill2/";
    const string TaskList = "Page_Task(Clone)/GameObject/listView/";
    /// <summary>
    /// Opens the shop, buys the first role once and closes it. Job1 then finds the bought warrior
    /// in combine0 and drags it from there to the battle slot.
    /// </summary>
    const string FreeWarrior = "click GameWindow/Shop\nwait 1\nclick Page_Shop/GameObject/roleView/1/buy\nwait 1\nclick Page_Shop/GameObject/BG/Close\nwait 5\n";
    // the free warrior and one for 100 coins, merged into a level-2 warrior in combine0
    const string MergeTwo = "click GameWindow/Shop\nwait 1\nclick Page_Shop/GameObject/roleView/1/buy\nwait 1\nclick Page_Shop/GameObject/roleView/1/buy\nwait 1\nclick Page_Shop/GameObject/BG/Close\nwait 5\ndrag GameWindow/board/combine1 GameWindow/board/combine0\nwait 1\n";

    /// <summary>
    /// One tap line per hit, with no wait between them. Each tap hits for 10, so Taps(2) takes 20
    /// health, the first level-1 enemy's full health.
    /// </summary>
    static string Taps(int n)
    {
        return string.Concat(Enumerable.Repeat("click GameWindow/battle\n", n));
    }

    /// <summary>
    /// The 29 taps are the 14 for the enemies plus the 15 for the boss, whose health is 150 (see
    /// the "150 / 150" after the defeat ad). The first wait lets the victory page appear before the
    /// button is pressed.
    /// </summary>
    static string WinLevel1(string button)
    {
        return Taps(29) + "wait 3\nclick " + Victory + button + "\nwait 3\n";
    }

    static string L(Dictionary<string, string> show, string path)
    {
        return GameRun.Label(show, path);
    }

    [Fact]
    public void Job1_WarriorInBattleSlotBeatsEnemiesOneAfterAnother()
    {
        // Snapshot order: shows[0] is before buying. shows[1] is after buying: health is unchanged
        // because a warrior in a combine slot does not fight. shows[2] is 1.5 s after the drag
        // into battle0, when one 10-point hit has landed. shows[3] is 12 s later, when the slime
        // is beaten and the bat comes next.
        var shows = GameRun.Shows(new GameRun().Play("show\n" + FreeWarrior + "show\ndrag GameWindow/board/combine0 GameWindow/board/battle0\nwait 1.5\nshow\nwait 12\nshow"));
        Assert.Equal("Slime Lv.1", L(shows[0], Enemy));
        Assert.Equal("20 / 20", L(shows[0], Hp));
        Assert.Equal("20 / 20", L(shows[1], Hp));
        Assert.Equal("10 / 20", L(shows[2], Hp));
        Assert.Equal("Bat Lv.1", L(shows[3], Enemy));
    }

    [Fact]
    public void Job3_BossWinPaysByCloseAdOrTimeAndRecordsTheLevel()
    {
        // Fourteen taps leave the boss on screen with its 30 s timer. The reward 750 is 5 × the
        // boss's 150 health. The coins stay 0 until Close pays them, and the page closes as level
        // 2 starts. The last snapshot comes from the Illustration page, which lists only level 1
        // as reached.
        var shows = GameRun.Shows(new GameRun().Play(Taps(14) + "show\n" + Taps(15) + "wait 3\nshow\nclick " + Victory + "Close\nwait 3\nshow\n"
            + "click GameWindow/Illustration\nwait 1\nclick Page_Illustration/GameObject/Level\nwait 1\nshow"));
        Assert.Equal("Boss 1 Lv.1", L(shows[0], Enemy));
        Assert.Equal("30s", L(shows[0], "GameWindow/battle/bossCd"));
        Assert.Equal("750", L(shows[1], Victory + "Money/Label"));
        Assert.Equal("x5", L(shows[1], Victory + "Money/Desc"));
        Assert.Equal("0", L(shows[1], Coins));
        Assert.Equal("750", L(shows[2], Coins));
        Assert.Equal("Slime Lv.2", L(shows[2], Enemy));
        Assert.False(shows[2].ContainsKey(Victory + "Close"));
        Assert.Equal("1", L(shows[3], "Page_Illustration/GameObject/LevelView/1/unlock/level"));
        Assert.False(shows[3].ContainsKey("Page_Illustration/GameObject/LevelView/2/unlock/level"));

        // Taking the Ads button pays 2.25K, which is three times the 750 that Close pays.
        Assert.Equal("2.25K", L(GameRun.Shows(new GameRun().Play(Taps(29) + "wait 3\nclick " + Victory + "Ads\nwait 1\nshow"))[0], Coins));
        // Leaving the victory page alone still pays 750. It has not been paid 9 s after the 3 s
        // wait, but it has been paid by 11 s.
        var timeOut = GameRun.Shows(new GameRun().Play(Taps(29) + "wait 9\nshow\nwait 2\nshow"));
        Assert.Equal("0", L(timeOut[0], Coins));
        Assert.Equal("750", L(timeOut[1], Coins));
    }

    [Fact]
    public void Job3_LevelThreeWinPlaysPrinceUnlockAndTheNextLevelStarts()
    {
        // Each level needs twice the taps of the one before: 29, 58 and 116. After level 3's
        // victory is closed, the prince unlock panel is open and level 4's first enemy is on
        // screen.
        string script = WinLevel1("Close") + Taps(58) + "wait 3\nclick " + Victory + "Close\nwait 3\n" + Taps(116) + "wait 3\nclick " + Victory + "Close\nwait 5\nshow";
        var show = GameRun.Shows(new GameRun().Play(script))[0];
        Assert.True(show.ContainsKey("Page_PrinceUnLockPanel/BG/Close"));
        Assert.Equal("Slime Lv.4", L(show, Enemy));
    }

    [Fact]
    public void Job3_BossTimeOutOpensDefeatWhoseAdRestartsTheBossAndDropGoesBack()
    {
        var run = new GameRun();
        // The boss timer is 30 s. At 29 s the defeat page is not up, and at 32 s it is. Its Ads
        // button restarts the same boss at its full 150 health and closes the page.
        var shows = GameRun.Shows(run.Play(Taps(14) + "wait 29\nshow\nwait 3\nshow\nclick Page_Defeat/GameObject/Ads\nwait 1\nshow"));
        Assert.False(shows[0].ContainsKey("Page_Defeat/GameObject/Ads"));
        Assert.True(shows[1].ContainsKey("Page_Defeat/GameObject/Ads"));
        Assert.Equal("150 / 150", L(shows[2], Hp));
        Assert.Equal("Boss 1 Lv.1", L(shows[2], Enemy));
        Assert.False(shows[2].ContainsKey("Page_Defeat/GameObject/Ads"));
        // the revive's 15 s of double attack speed (BuffType.AtkSpeed = 3), saved at quit
        Assert.Contains("3=13", run.Saved("Game_buffTimes"));

        // Drop, taken after the timeout, goes back to level 1's first enemy at full health.
        var drop = GameRun.Shows(new GameRun().Play(Taps(14) + "wait 33\nclick Page_Defeat/GameObject/Drop\nwait 2\nshow"))[0];
        Assert.Equal("Slime Lv.1", L(drop, Enemy));
        Assert.Equal("20 / 20", L(drop, Hp));
    }

    [Fact]
    public void Job4_AdBuffsCountDownMultiplyIncomePlayTheirEffectAndComeBackNextStart()
    {
        var run = new GameRun();
        // Both ad buffs last 60 s. Buff1 was started one second before Buff2, so two seconds later
        // they read 56 and 58. Income is 3/s against the 1/s left once the buff ends (see
        // next[1]), so Buff2 triples it. Closing the page shows one buff effect, then the other a
        // second later.
        var shows = GameRun.Shows(run.Play(FreeWarrior + "click GameWindow/Buff\nwait 1\n"
            + "click " + Buff + "Buff1/Ads\nwait 1\nclick " + Buff + "Buff2/Ads\nwait 2\nshow\nclick Page_Buff/GameObject/BG/Close\nwait 1.2\nshow\nwait 1\nshow"));
        Assert.Equal("00:00:56", L(shows[0], Buff + "Buff1/Label"));
        Assert.Equal("00:00:58", L(shows[0], Buff + "Buff2/Label"));
        Assert.Equal("3/s", L(shows[0], "GameWindow/incomeLabel"));
        Assert.Equal("Speed x2", L(shows[1], "messageParent/BuffEffectWindow/eff_buff_jinbi_1/Texture/txt"));
        Assert.Equal("Coins x3", L(shows[2], "messageParent/BuffEffectWindow/eff_buff_jinbi_1/Texture/txt"));

        // A second Play on the same run starts the game again. Buff2 comes back with its remaining
        // seconds (54), still triples income, and 60 s later it reaches zero and income drops back
        // to 1/s.
        var next = GameRun.Shows(run.Play("click GameWindow/Buff\nwait 1\nshow\nwait 60\nshow"));
        Assert.Equal("00:00:54", L(next[0], Buff + "Buff2/Label"));
        Assert.Equal("3/s", L(next[0], "GameWindow/incomeLabel"));
        Assert.Equal("00:00:00", L(next[1], Buff + "Buff2/Label"));
        Assert.Equal("1/s", L(next[1], "GameWindow/incomeLabel"));
    }

    [Fact]
    public void Job4_OpenTimePropsTabSellsHoursOfIncomeForDiamonds()
    {
        // The level-1 win pays the coins for the second warrior, and MergeTwo makes a level-2
        // warrior. The 10 diamonds are the reward of the "Reach level 2" task (see Job6). Shop1
        // costs all 10 of them and shows its 10.8K coins in the GetMoneyWindow.
        var shows = GameRun.Shows(new GameRun().Play(WinLevel1("Close") + MergeTwo + "click GameWindow/Buff\nwait 1\nclick Page_Buff/GameObject/TimeProps\nwait 1\nshow\n"
            + "click Page_Buff/GameObject/TimeWindow/shop1/diamond\nwait 1\nshow"));
        // a level-2 warrior earns 3 a second: 3600 s of it
        Assert.Equal("10.8K", L(shows[0], "Page_Buff/GameObject/TimeWindow/shop1/money"));
        Assert.Equal("10", L(shows[0], "GameWindow/diamondLabel"));
        Assert.Equal("10.8K", L(shows[1], "GetMoneyWindow/GameObject/Money"));
        Assert.Equal("0", L(shows[1], "GameWindow/diamondLabel"));
    }

    [Fact]
    public void Job5_SkillRaisedForCoinsPriceRisesLackStopsItAndBossTimeRaisesVictory()
    {
        var run = new GameRun();
        // The Ads win leaves 2250 coins. The first Skill2 raise costs 2K, leaving 250, and the
        // price doubles to 4K. The second buy cannot be paid, so the button turns gray and the
        // level stays 2. Then 28 taps reach level 2's boss and 30 more beat it.
        string script = WinLevel1("Ads") + "click GameWindow/Skill\nwait 1\nshow\nclick " + Skill2 + "buy\nwait 1\nshow\nclick " + Skill2 + "buy\nwait 1\nshow\n"
            + "click Page_Skill(Clone)/GameObject/BG/Close\nwait 1\n" + Taps(28) + "show\n" + Taps(30) + "wait 3\nshow";
        var shows = GameRun.Shows(run.Play(script));
        Assert.Equal("LV 1", L(shows[0], Skill2 + "Lv/label"));
        Assert.Equal("2K", L(shows[0], Skill2 + "buy/money"));
        Assert.Equal("LV 2", L(shows[1], Skill2 + "Lv/label"));
        Assert.Equal("4K", L(shows[1], Skill2 + "buy/money"));
        Assert.Equal("250", L(shows[1], Coins));
        Assert.Contains("[ui_common_button_gray]", shows[1][Skill2 + "buy"]);
        Assert.Equal("LV 2", L(shows[2], Skill2 + "Lv/label"));
        Assert.Equal("250", L(shows[2], Coins));
        // BossTime level 1: the boss timer +10 %, the reward x6 of the boss's 300 health
        Assert.Equal("33s", L(shows[3], "GameWindow/battle/bossCd"));
        Assert.Equal("x6", L(shows[4], Victory + "Money/Desc"));
        Assert.Equal("1.8K", L(shows[4], Victory + "Money/Label"));

        // Played again on the same run, the skill is still at level 2, so the level survives a
        // restart.
        Assert.Equal("LV 2", L(GameRun.Shows(run.Play("click GameWindow/Skill\nwait 1\nshow"))[0], Skill2 + "Lv/label"));
    }

    [Fact]
    public void Job6_LevelAndMergesCompleteTasksPayThemAndProgressIsKept()
    {
        var run = new GameRun();
        // shows[0] is taken before anything is done. After the level-1 win and a merge, task 1 has
        // been paid (10 diamonds) and leaves the list. Task 3 moves to 1/2.
        var shows = GameRun.Shows(run.Play("click GameWindow/Task\nwait 1\nshow\nclick Page_Task(Clone)/GameObject/BG/Sprite/Close\nwait 1\n"
            + WinLevel1("Close") + MergeTwo + "click GameWindow/Task\nwait 1\nshow"));
        Assert.Equal("Reach level 2", L(shows[0], TaskList + "1/desc"));
        Assert.Equal("0/2", L(shows[0], TaskList + "1/total/Label"));
        Assert.Equal("0/2", L(shows[0], TaskList + "3/total/Label"));
        Assert.Equal("0", L(shows[0], "GameWindow/diamondLabel"));
        Assert.False(shows[1].ContainsKey(TaskList + "1/desc"));
        Assert.Equal("10", L(shows[1], "GameWindow/diamondLabel"));
        Assert.Equal("1/2", L(shows[1], TaskList + "3/total/Label"));
        // the boss-kill task's item reward went to ItemManager
        Assert.Equal("1=1", run.Saved("Game_Items"));

        // On the next start the list keeps task 3's count and still leaves out the paid task 1.
        var next = GameRun.Shows(run.Play("click GameWindow/Task\nwait 1\nshow"))[0];
        Assert.Equal("1/2", L(next, TaskList + "3/total/Label"));
        Assert.False(next.ContainsKey(TaskList + "1/desc"));
    }
}

/// <summary>
/// Battle rules and the jobs' paths that need the game's code called directly (diamonds given,
/// buff and task states read), on the shared started game.
/// </summary>
[Collection("game")]
public class BattleRuleTests
{
    /// <summary>
    /// Taking the fixture makes xUnit start the shared game before these tests run; nothing is kept
    /// from it.
    /// </summary>
    public BattleRuleTests(StartedGame game)
    {
    }

    /// <summary>
    /// Money amounts are strings, compared and computed with SLongNumberCalculator.
    /// </summary>
    static string Money(SLongMoneyManager.MoneyType mt)
    {
        return SingerObject<SLongMoneyManager>.inst.GetMoney(mt);
    }

    /// <summary>
    /// A battle of its own; the game's battle goes back to a normal first enemy, so the ends this
    /// battle reports to BattleManager only move that one on.
    /// </summary>
    static Battle NewBattle()
    {
        SingerMonoObject<BattleManager>.inst.EnterBattle(0, 0, false, BattleManager.BattleType.Normal, false);
        Battle battle = new Battle();
        // The timer bar sits on a new GameObject of its own. The boss test reads battle.bossCd,
        // and the bare battle below shows that a battle without one still ends.
        battle.SetBossCd(new GameObject("testBossCd").AddComponent<CutDownBar>());
        return battle;
    }

    static void EndBuff(BuffManager.BuffType type)
    {
        // Resetting to 0 seconds ends the buff. The frame that follows lets its effects (attack
        // speed, income) go back before the next assertion.
        SingerObject<BuffManager>.inst.ResetBuff(type, 0);
        EngineHost.Frame();
    }

    [Fact]
    public void Job2_TapHitsTheEnemyAndStartsTheClickSpeedBuff()
    {
        // The speed buff is ended first so that curSpeed reflects only the click buffs. The health
        // label reads "current / max", so the max is the text after " / ".
        EndBuff(BuffManager.BuffType.AtkSpeed);
        SingerMonoObject<BattleManager>.inst.EnterBattle(0, 0, false, BattleManager.BattleType.Normal, false);
        EngineHost.Frame();
        UILabel hp = GameWindow.inst.battleArea.Find("hp").GetComponent<UILabel>();
        string max = hp.text.Split(" / ")[1];
        // The first tap takes 10 health and starts AtkSpeedEnterClick. The second starts
        // AtkSpeedClick, which raises the speed to 1.5 for one second.
        UICamera.Notify(GameWindow.inst.battleArea.gameObject, "OnClick", null);
        EngineHost.Frame();
        Assert.Equal(SLongNumberCalculator.sub(max, "10") + " / " + max, hp.text);
        Assert.True(BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeedEnterClick));
        UICamera.Notify(GameWindow.inst.battleArea.gameObject, "OnClick", null);
        Assert.True(BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeedClick));
        Assert.Equal(1.5f, SingerObject<AtkSpeedManager>.inst.curSpeed);
        EngineHost.Run(1);
        Assert.False(BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeedClick));
        Assert.Equal(1f, SingerObject<AtkSpeedManager>.inst.curSpeed);
    }

    [Fact]
    public void Job3_DiamondsPayFiveTimesAndAWinAboveLevelThreeShowsTheWarning()
    {
        // The 20 diamonds are added so the Diamond button can be paid. With a reward of 100, it
        // pays 5 × 100 = 500 coins and takes the 20 diamonds.
        SingerObject<SLongMoneyManager>.inst.AddMoney("20", SLongMoneyManager.MoneyType.Diamond);
        Page_Victory.inst.SetDataAndShow("0", "100", 4);
        EngineHost.Run(2.5f);
        string coins = Money(SLongMoneyManager.MoneyType.Money1);
        string diamonds = Money(SLongMoneyManager.MoneyType.Diamond);
        UICamera.Notify(Page_Victory.inst.Diamond.gameObject, "OnClick", null);
        Assert.Equal(SLongNumberCalculator.add(coins, "500"), Money(SLongMoneyManager.MoneyType.Money1));
        Assert.Equal(SLongNumberCalculator.sub(diamonds, "20"), Money(SLongMoneyManager.MoneyType.Diamond));
        // 1.5 s after paying, the page is closed. Since the level given was 4, the boss warning
        // shows with its new_scene part, and the next battle is not a boss battle. The warning
        // hides 2.5 s later.
        EngineHost.Run(1.5f);
        Assert.False(Page_Victory.inst.gameObject.activeSelf);
        Assert.True(BossWarningWindow.inst.gameObject.activeSelf);
        Assert.True(BossWarningWindow.inst.new_scene.gameObject.activeSelf);
        Assert.False(SingerMonoObject<BattleManager>.inst.IsBossBattle());
        EngineHost.Run(2.5f);
        Assert.False(BossWarningWindow.inst.gameObject.activeSelf);
    }

    [Fact]
    public void Job4_DiamondBuffButtonsStartTheirBuffOrOpenTheDiamondShop()
    {
        // IncomeDiamond2 costs 10 diamonds and starts buff Three for the game setting's
        // inc_buff2_Time.
        EndBuff(BuffManager.BuffType.Three);
        SingerObject<SLongMoneyManager>.inst.AddMoney("10", SLongMoneyManager.MoneyType.Diamond);
        string diamonds = Money(SLongMoneyManager.MoneyType.Diamond);
        Page_Buff.inst.Show();
        EngineHost.Frame();
        UICamera.Notify(Page_Buff.inst.IncomeDiamond2.gameObject, "OnClick", null);
        Assert.Equal(CTProjectEntry.gameSetting.inc_buff2_Time, BuffManager.inst.GetBuffTime(BuffManager.BuffType.Three));
        Assert.Equal(SLongNumberCalculator.sub(diamonds, "10"), Money(SLongMoneyManager.MoneyType.Diamond));
        // With every diamond spent, IncomeDiamond1 starts no AtkSpeed buff and opens the diamond
        // shop instead. Both pages are hidden and Three is ended so later tests start clean.
        SingerObject<SLongMoneyManager>.inst.UseMoney(Money(SLongMoneyManager.MoneyType.Diamond), SLongMoneyManager.MoneyType.Diamond);
        UICamera.Notify(Page_Buff.inst.IncomeDiamond1.gameObject, "OnClick", null);
        Assert.False(BuffManager.inst.HasBuff(BuffManager.BuffType.AtkSpeed));
        Assert.True(Page_Diamonds.inst.gameObject.activeSelf);
        Page_Diamonds.inst.Hide();
        Page_Buff.inst.Hide();
        EndBuff(BuffManager.BuffType.Three);
    }

    [Fact]
    public void BattleHealthStopsAtZeroAndTheKillingHitEndsTheBattle()
    {
        Battle battle = NewBattle();
        // Level 1's first enemy has 20 health, so a 5-point tap leaves 15. A 1000-point hit stops
        // health at "0" instead of going negative, and it ends the battle.
        battle.StartBattle(0, 0, 1, false, BattleManager.BattleType.Normal);
        battle.ClickAttack("5");
        Assert.Equal("15", battle.enemy.Hp);
        Assert.False(battle.IsEnd);
        battle.Attack(new BattleActor() { Attack = "1000" });
        Assert.Equal("0", battle.enemy.Hp);
        Assert.True(battle.IsEnd);

        // The second enemy (times = 1) falls to a single 30-point tap as well.
        battle.StartBattle(0, 1, 1, false, BattleManager.BattleType.Normal);
        battle.ClickAttack("30");
        Assert.Equal("0", battle.enemy.Hp);
        Assert.True(battle.IsEnd);

        // A battle given no timer bar ends the same.
        Battle bare = new Battle();
        bare.StartBattle(0, 0, 1, false, BattleManager.BattleType.Normal);
        bare.ClickAttack("30");
        Assert.True(bare.IsEnd);
    }

    [Fact]
    public void WarriorsKillingHitsReportTheBeatenEnemyAtZero()
    {
        BattleManager bm = SingerMonoObject<BattleManager>.inst;
        SceneThingManager stm = SingerObject<SceneThingManager>.inst;
        bm.EnterBattle(0, 0, false, BattleManager.BattleType.Normal, false);
        // A level-8 warrior is made on Earth and dragged into battle slot 0. Its slot is kept
        // before sai goes back to the pool, since the drag back at the end needs it.
        SceneAndIndex sai = stm.ProduceNewThing(SceneThingManager.BigMapType.Earth, 8, false);
        var from = (sai.smallScene, sai.index);
        ObjectPoolManager.inst.ReturnPool(sai);
        stm.DragThing(SceneThingManager.BigMapType.Earth, from.smallScene, from.index, SceneThingManager.SmallSceneType.Battle, 0);
        var hits = new List<(string, bool)>();
        // Each hit reports the enemy's health after the hit and whether it killed. Over 2 s at
        // least one hit lands, and every one reports "0" together with killed.
        bm.OnAttack = (a, e, killed) => hits.Add((e.Hp, killed));
        EngineHost.Run(2);
        bm.OnAttack = null;
        stm.DragThing(SceneThingManager.BigMapType.Earth, SceneThingManager.SmallSceneType.Battle, 0, from.smallScene, from.index);
        Assert.NotEmpty(hits);
        Assert.All(hits, hit => Assert.Equal(("0", true), hit));
    }

    [Fact]
    public void BossTimerEndsTheBattleOnlyAtItsTimeAndAKillStopsIt()
    {
        Battle battle = NewBattle();
        // Level 1's boss timer runs 30 s. At 29.5 s the battle is still on; at 30.5 s it has ended
        // and the bar is hidden.
        battle.StartBattle(0, 5, 1, true, BattleManager.BattleType.Boss);
        Assert.Equal("boss_1", battle.enemy.name);
        Assert.True(battle.bossCd.gameObject.activeSelf);
        EngineHost.Run(29.5f);
        Assert.False(battle.IsEnd);
        EngineHost.Run(1);
        Assert.True(battle.IsEnd);
        Assert.False(battle.bossCd.gameObject.activeSelf);

        battle.StartBattle(0, 5, 1, true, BattleManager.BattleType.Boss);
        // A 150-point tap kills the 150-health boss at once, which stops the timer and hides its
        // bar.
        battle.ClickAttack("150");
        Assert.True(battle.IsEnd);
        Assert.True(battle.bossCd.isStop);
        Assert.False(battle.bossCd.gameObject.activeSelf);
    }

    [Fact]
    public void EnemiesCycleThroughTheLevelsListAndTheBossIsTheLevelsLastRow()
    {
        Battle battle = NewBattle();
        var names = new List<string>();
        for (int times = 0; times < 7; times++)
        {
            // Level 2 has three enemies, and times picks among them in turn: times 4 gives 4 mod 3
            // = 1, the bat. The boss is not part of this cycle.
            battle.StartBattle(0, times, 2, false, BattleManager.BattleType.Normal);
            names.Add(battle.enemy.name + ":" + battle.enemy.id);
        }
        Assert.Equal(new[] { "enemy_slime:201", "enemy_bat:202", "enemy_wolf:203", "enemy_slime:201", "enemy_bat:202", "enemy_wolf:203", "enemy_slime:201" }, names);
        Assert.Equal(3, SingerObject<BattleWrap>.inst.GetEnemyCount(2));
        Assert.Equal("boss_2", SingerObject<BattleWrap>.inst.GetBossData(2).name);
    }

    [Fact]
    public void BuffAddIsCappedResetReplacesAndSaveKeepsSecondsButNotClickBuffs()
    {
        BuffManager bm = SingerObject<BuffManager>.inst;
        EndBuff(BuffManager.BuffType.Double);
        // 8990 + 60 = 9050 is capped at 9000. ResetBuff replaces the time instead of adding to it,
        // and is capped the same way (20000 gives 9000).
        bm.AddBuff(BuffManager.BuffType.Double, 8990);
        bm.AddBuff(BuffManager.BuffType.Double, 60);
        Assert.Equal(9000f, bm.GetBuffTimeF(BuffManager.BuffType.Double));
        bm.ResetBuff(BuffManager.BuffType.Double, 10);
        Assert.Equal(10f, bm.GetBuffTimeF(BuffManager.BuffType.Double));
        bm.ResetBuff(BuffManager.BuffType.Double, 20000);
        Assert.Equal(9000f, bm.GetBuffTimeF(BuffManager.BuffType.Double));
        // The click buff set to 5 s is saved as 0; only the Double buff's seconds are kept.
        bm.ResetBuff(BuffManager.BuffType.AtkSpeedClick, 5);
        bm.Save();
        var saved = UtilsTableData.GetIntLongDatasFromCache(Application.productName + "_buffTimes");
        Assert.Equal(9000L, saved[(int)BuffManager.BuffType.Double]);
        Assert.Equal(0L, saved[(int)BuffManager.BuffType.AtkSpeedClick]);
        EndBuff(BuffManager.BuffType.Double);
        EndBuff(BuffManager.BuffType.AtkSpeedClick);
    }

    [Fact]
    public void CoinBuffsMultiplyIncomeAndSpeedBuffRaisesAttackSpeedUntilTheyRunOut()
    {
        GetMoneyManager gm = SingerObject<GetMoneyManager>.inst;
        EndBuff(BuffManager.BuffType.Five);
        EndBuff(BuffManager.BuffType.Three);
        EndBuff(BuffManager.BuffType.AtkSpeed);
        EndBuff(BuffManager.BuffType.AtkSpeedClick);
        // A level-2 thing on Earth makes income non-zero. The four buffs are ended first, so plain
        // is the unbuffed rate, and AtkSpeed alone decides the speed of 2.
        SingerObject<SceneThingManager>.inst.ProduceNewThing(SceneThingManager.BigMapType.Earth, 2, false);
        string plain = gm.GetMoneyPerSecond(false);
        Assert.NotEqual("0", plain);
        BuffManager.inst.AddBuff(BuffManager.BuffType.Five, 1);
        Assert.Equal(SLongNumberCalculator.multiply(plain, 5), gm.GetMoneyPerSecond(true));
        // The multipliers multiply: Five and Three together give 5 × 3 = 15.
        BuffManager.inst.AddBuff(BuffManager.BuffType.Three, 2);
        Assert.Equal(SLongNumberCalculator.multiply(plain, 15), gm.GetMoneyPerSecond(true));
        BuffManager.inst.AddBuff(BuffManager.BuffType.AtkSpeed, 1);
        Assert.Equal(2f, SingerObject<AtkSpeedManager>.inst.curSpeed);
        // After 1.2 s the 1-second buffs Five and AtkSpeed are gone, leaving ×3 and speed 1. After
        // 2.2 s Three, which was given 2 s, is gone as well.
        EngineHost.Run(1.2f);
        Assert.Equal(SLongNumberCalculator.multiply(plain, 3), gm.GetMoneyPerSecond(true));
        Assert.Equal(1f, SingerObject<AtkSpeedManager>.inst.curSpeed);
        EngineHost.Run(1);
        Assert.Equal(plain, gm.GetMoneyPerSecond(true));
    }

    [Fact]
    public void SkillUpgradeStopsAtMaxAndItsLevelIsKept()
    {
        // Ten million coins keep the price from blocking an upgrade, so only the level cap decides
        // each result.
        SingerObject<SLongMoneyManager>.inst.AddMoney("10000000");
        SkillManager sm = new SkillManager();
        sm.Init(7);
        Skill skill = sm.GetSkill(SkillManager.SkillType.Attack);
        skill.curLvl = skill.maxLvl - 1;
        // From maxLvl - 1, a raise of 2 would pass the cap and is refused whole. A raise of 1
        // reaches the cap, and any further raise is refused.
        Assert.False(sm.UpgradeLvl(SkillManager.SkillType.Attack, 2));
        Assert.True(sm.UpgradeLvl(SkillManager.SkillType.Attack, 1));
        Assert.True(skill.IsMax());
        Assert.False(sm.UpgradeLvl(SkillManager.SkillType.Attack, 1));
        Assert.Equal(skill.maxLvl, skill.curLvl);
        // A new manager reads the saved level back, so the max level is kept.
        SkillManager again = new SkillManager();
        again.Init(7);
        Assert.Equal(skill.maxLvl, again.GetSkillLevel(SkillManager.SkillType.Attack));
    }

    /// <summary>
    /// Task rewards that are not money are items: each type lists only its own ids, and every gain
    /// is reported, the first one too.
    /// </summary>
    [Fact]
    public void ItemTypesListOnlyTheirIdsAndEveryGainIsReported()
    {
        ItemManager items = new ItemManager();
        items.ReloadTable();
        Assert.Equal(new[] { 1 }, items.GetItemIdsByType(ItemManager.ItemType.Normal));
        Assert.Empty(items.GetItemIdsByType(ItemManager.ItemType.Skin));
        Assert.Empty(items.GetItemIdsByType(ItemManager.ItemType.Money));
        var gains = new List<(int, int)>();
        items.OnItemCountChange = (id, count) => gains.Add((id, count));
        // Each gain is reported with the amount added, not the new total: (1, 2) and then (1, 3),
        // while the count becomes 5.
        items.AddItem(1, 2);
        items.AddItem(1, 3);
        Assert.Equal(new[] { (1, 2), (1, 3) }, gains);
        Assert.Equal(5, items.GetItemCount(1));
    }

    [Fact]
    public void TaskCompletesAtItsValueAndItsStatusGoesCompletedThenAwardedOnce()
    {
        // With AutoGetAward false, completion does not pay by itself. This lets the completed
        // state and the awarded state be checked apart.
        TaskManager tm = new TaskManager() { AutoGetAward = false };
        Task task = SingerObject<TaskManager>.inst.GetTask(4);
        string diamonds = Money(SLongMoneyManager.MoneyType.Diamond);
        // One below the task's value does not complete it; reaching the value makes the award
        // claimable.
        tm.NotifyCheckCanComplete(task.type, task.value - 1);
        Assert.False(tm.IsCompleted(task));
        tm.NotifyCheckCanComplete(task.type, task.value);
        Assert.True(tm.CanGetAward(task));
        Assert.False(tm.IsGetAward(task));
        // Claiming pays rewardCount diamonds once. The task stays completed, can no longer be
        // claimed, and a higher value later does not reopen it. The type's value still records the
        // latest number.
        tm.GetTaskAward(task);
        Assert.True(tm.IsCompleted(task));
        Assert.False(tm.CanGetAward(task));
        Assert.True(tm.IsGetAward(task));
        tm.NotifyCheckCanComplete(task.type, task.value + 1);
        Assert.True(tm.IsGetAward(task));
        Assert.Equal(SLongNumberCalculator.add(diamonds, task.rewardCount.ToString()), Money(SLongMoneyManager.MoneyType.Diamond));
        Assert.Equal(task.value + 1, tm.GetTypeValue(task.type));
    }
}
