/*
 * Tests boss mode two ways. BossTests drives whole game runs through GameRun.PlayWithServer with
 * script steps and checks the text of each "show" dump. BossInProcessTests boots a GameHost inside
 * the test process, sets profile state directly and makes boss items with the boss's own
 * factories. Every test that calls GameRun.StartServer kills that process in its finally block, so
 * a failed assertion still stops the server. Blood, score and currency checks rest on worked
 * numbers: a missile takes 100 and a rattler returned by a slide takes 200.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Boss mode from the lobby's ChallengeBtn: the chooser, the boss prewar with the server's tries,
/// the fight, its win and loss, and the grade and damage rules.
/// </summary>
public class BossTests
{
    /// <summary>
    /// Path prefix of the boss tip panel in show output; assertions append a child name to it so
    /// they match one whole line.
    /// </summary>
    const string Prewar = "UIRoot/PELRIMEXPrewarPropsMgr(Clone)/MainUI/BossTip/";
    /// <summary>
    /// Profile JSON with CurrentLevelID 300005; the unlocked tests rely on this value opening the
    /// boss prewar.
    /// </summary>
    const string Unlocked = "{\"Profile\": {\"CurrentLevelID\": 300005}}";

    /// <summary>
    /// Each call makes a new data folder, so tests never share saves. GameProfile.txt is written
    /// before any run starts, so the game reads it at boot.
    /// </summary>
    static string UnlockedFolder()
    {
        string data = GameRun.NewDataFolder();
        File.WriteAllText(Path.Combine(data, "GameProfile.txt"), Unlocked);
        return data;
    }

    [Fact]
    public void TheChooserShowsTheLockTipAndOnceUnlockedOpensTheBossPrewarWithTheServersTries()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            // A fresh folder without the profile file, so the boss button should show the lock tip
            // instead of the prewar.
            string locked = GameRun.PlayWithServer(GameRun.NewDataFolder(), url, "click ChallengeBtn", "wait 0.5", "click BossBtn",
                "wait 0.5", "show", "click GuideCloseBtn", "click ChallengeCloseBtn", "wait 0.5", "show");
            // The test relies on the setting button's line appearing once per dump. Split on it,
            // screens[1] holds the first show and screens[2] the second, after both close buttons.
            string[] screens = locked.Split("CharacterSelect/SettingBtn: button");
            Assert.Contains("GuideContent: label \"通关第5关后解锁！\"", screens[1]);
            Assert.Contains("ChallengeChoose/BossBtn: button", screens[1]);
            Assert.DoesNotContain("ChallengeChoose", screens[2]);
            // The prewar panel must never appear anywhere in the locked run.
            Assert.DoesNotContain("BossTip", locked);

            string open = GameRun.PlayWithServer(UnlockedFolder(), url, "click ChallengeBtn", "wait 0.5", "show", "click BossBtn", "wait 2", "show");
            Assert.Contains("BossBtn/BossCircle: sprite Circle", open);
            // Three tries matches "daily_tries": 3 in the default ServerData.json; the no-tries
            // test rewrites that value.
            Assert.Contains(Prewar + "Time: label \"当天剩余挑战次数:[ffff00]3\"", open);
            Assert.Contains(Prewar + "AddPlayBossTime/CostIcon: sprite 1002", open);
            Assert.Contains(Prewar + "AddPlayBossTime/Cost: label \"10\"", open);
            Assert.DoesNotContain("Exception", open);
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void ATryIsBoughtWithDiamondsAndShortOfThemTheUnpaidPurchaseBuysNone()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            string data = UnlockedFolder();
            // The first two AddPlayBossTime clicks buy tries with diamonds, taking 3 to 5 and
            // leaving 0 diamonds. The third click, with no diamonds left, reaches an OkBtn that
            // goes to the store.
            string output = GameRun.PlayWithServer(data, url, "click ChallengeBtn", "wait 0.5", "click BossBtn", "wait 2",
                "click AddPlayBossTime", "wait 1", "click AddPlayBossTime", "wait 1", "show", "click AddPlayBossTime", "wait 1",
                "click OkBtn", "wait 1", "show");
            // Splitting on the tip path separates the first show (screens[1]) from the second
            // (screens[2]).
            string[] screens = output.Split(Prewar + "Tips:");
            Assert.Contains(Prewar + "Time: label \"当天剩余挑战次数:[ffff00]5\"", screens[1]);
            Assert.Contains("MoneyBar/Diamond: label \"0\"", screens[1]);
            // "not paid" is logged by SkyNet.PurchaseProduct when no test has set a paid result.
            Assert.Contains("not paid", output);
            Assert.Contains(Prewar + "Time: label \"当天剩余挑战次数:[ffff00]5\"", screens[2]);

            // A restart on the same folder checks that the spent diamonds were saved, not only
            // shown.
            string restart = GameRun.PlayWithServer(data, url, "show");
            Assert.Contains("MoneyBar/Diamond: label \"0\"", restart);
        }
        finally
        {
            server.Kill();
        }
    }

    /// <summary>
    /// With no tries left the start asks before it spends 10 diamonds on one; a cancelled ask buys
    /// nothing when a later ask is confirmed.
    /// </summary>
    [Fact]
    public void WithNoTriesLeftTheStartAsksBeforeBuyingOneAndOnlyTheConfirmedAskBuys()
    {
        // A copy of the server data with daily_tries set to 0, passed to StartServer so the start
        // has no tries.
        string serverData = Path.Combine(GameRun.NewDataFolder(), "ServerData.json");
        File.WriteAllText(serverData, File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "ServerData.json"))
            .Replace("\"daily_tries\": 3", "\"daily_tries\": 0"));
        Process server;
        string url = GameRun.StartServer(out server, serverData);
        try
        {
            string data = UnlockedFolder();
            string output = GameRun.PlayWithServer(data, url, "click ChallengeBtn", "wait 0.5", "click BossBtn", "wait 2",
                "click StartGameButton", "wait 1", "show", "click CancelBtn", "wait 0.5", "click StartGameButton", "wait 1",
                "click OkBtn", "wait 3", "show");
            Assert.Contains("挑战次数不足,购买一次需消耗10钻石", output);
            Assert.Contains("CullPanel/Logo/BossExplain", output);
            // A second run on the same folder reads the saved balance: only the confirmed ask
            // spent its 10 diamonds.
            Assert.Contains("MoneyBar/Diamond: label \"10\"", GameRun.PlayWithServer(data, url, "show"));
        }
        finally
        {
            server.Kill();
        }
    }

    /// <summary>
    /// The boss runs ahead of the runner and throws at it; in the right lane (seed 1) the runner
    /// picks up two missiles the boss drops, which hit the boss. The first rolling rattler pauses
    /// the run for the boss guide until a tap.
    /// </summary>
    [Fact]
    public void StartRunsTheFightAfterTheBannerAndInPlayAMissileTakesTheBossBlood()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            // Wait 7 covers the start banner. The key tap ends the boss guide pause, and the swipe
            // moves the runner to the right lane, where the boss's missiles drop.
            string output = GameRun.PlayWithServer(UnlockedFolder(), url, "click ChallengeBtn", "wait 0.5", "click BossBtn", "wait 2",
                "click StartGameButton", "wait 7", "show", "key Mouse0", "wait 1", "show",
                "swipe right", "wait 9", "key Mouse0", "wait 10", "show");
            // The banner text appears in exactly one dump, so the split gives two pieces and
            // screens[1] is the first show after it.
            string[] screens = output.Split("BossStartTips/BossLabelGo");
            Assert.Equal(2, screens.Length);
            Assert.Contains("BossGamingUI/BossBlood/BloodValue: label \"1000/1000\"", screens[1]);
            Assert.Contains("BossGamingUI/TopLeft/Target: label \"0/1\"", screens[1]);
            Assert.Contains("IngameMain/Distance", screens[1]);
            Assert.Contains("Audio: sound MissileExpose", screens[1]);
            // Two missiles at 100 each: 1000 - 2 x 100 = 800.
            Assert.Contains("BossGamingUI/BossBlood/BloodValue: label \"800/1000\"", screens[1]);
            Assert.DoesNotContain("Exception", output);
        }
        finally
        {
            server.Kill();
        }
    }
}

/// <summary>
/// The fight's rules inside the test process (see ShopTests): the boss's items are made
/// by its own factories where the player is, as its throws and props land.
/// </summary>
[Collection("GameHost in-process")]
public class BossInProcessTests
{
    /// <summary>
    /// Boots with the boss unlocked and starts a boss run; the start banner keeps the run paused
    /// (the player stands) while the boss's intro ends.
    /// </summary>
    static GameHost StartFight(string url)
    {
        GameHost host = new GameHost();
        host.Output = new StringWriter();
        // Boots with a fresh folder and the given server URL; the profile is unlocked after boot
        // instead of through GameProfile.txt.
        host.Boot(GameRun.NewDataFolder(), url, 1);
        GameProfile.SharedInstance.CurrentLevelID = 300005;
        // Recomputes level state from the changed CurrentLevelID so the boss button opens the
        // prewar.
        GameLevelMgr.SharedInstance.UpdateLevelState();
        host.Run("click ChallengeBtn");
        host.Run("click BossBtn");
        host.Wait(3f);
        host.Run("click StartGameButton");
        // Long enough for the banner and the boss intro to end before items are made.
        host.Wait(11f);
        return host;
    }

    /// <summary>
    /// Finds the factory of type T under the boss and creates item id at the player's position,
    /// with value as the item's damage input.
    /// </summary>
    static BossItemBase Make<T>(GameHost host, int id, int value) where T : BossFactory
    {
        BossFactory factory = BossManager.Instance.GetComponentInChildren<T>();
        return factory.CreatItem(GamePlayer.SharedInstance.transform.position, value, id);
    }

    [Fact]
    public void HitsHurtTheBossAndTheRunnerAndAWinGradesAndKeepsItsPrizes()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            GameHost host = StartFight(url);
            BossManager boss = BossManager.Instance;
            GamePlayer player = GamePlayer.SharedInstance;
            Assert.Equal(1000, boss.GetBossCurrentBlood());

            // A missile flies to the boss with its prop damage; a rattler slid into goes back with
            // its skill damage; a lance hurts the runner by its value, a shield takes it instead.
            Make<BossPropController>(host, (int)BOSS_PROPS.Missile, 0);
            host.Wait(1.2f);
            // Missile with value 0 still takes 100: the prop's own damage, not the value passed.
            Assert.Equal(900, boss.GetBossCurrentBlood());
            Assert.Equal("900/1000", host.Find("UIRoot/BossGamingUIMgr(Clone)/BossGamingUI/BossBlood/BloodValue").GetComponent<UILabel>().text);
            // The rattler only goes back to the boss when the runner is sliding into it.
            player.IsSliding = true;
            Make<BossWeaponController>(host, (int)BossSkill.Rattler, 100);
            host.Wait(1.2f);
            // The rattler with value 100 takes 200 (900 to 700), the skill's damage.
            Assert.Equal(700, boss.GetBossCurrentBlood());
            player.IsSliding = false;
            int blood = player.PlayerCurrentBlood;
            Make<BossWeaponController>(host, (int)BossSkill.Lance, 100);
            host.Wait(0.2f);
            // A lance hurts the runner by exactly its value.
            Assert.Equal(blood - 100, player.PlayerCurrentBlood);
            // A revive clears the weapons while the hit lance's clear is pending; the lance the
            // pool gives next stays.
            boss.ClearWeapons();
            // The lance is created 10 units behind the player; it is the instance the pool gives
            // after the clear.
            BossItemBase lance = boss.GetComponentInChildren<BossWeaponController>().CreatItem(player.transform.position + new Vector3(0, 0, -10), 0, (int)BossSkill.Lance);
            host.Wait(0.5f);
            // Still active after 0.5 s: the earlier lance's pending clear did not switch off the
            // reused instance.
            Assert.True(lance.gameObject.activeSelf);

            PlayerStats stats = GameProfile.SharedInstance.Player;
            int coins = stats.coinCount;
            int diamonds = stats.specialCurrencyCount;
            player.IsSliding = true;
            // Four rattlers at 200 each take the boss from 700 past 0: 500, 300, 100, then below
            // zero.
            for (int i = 0; i < 4; i++)
            {
                Make<BossWeaponController>(host, (int)BossSkill.Rattler, 100);
                host.Wait(1.2f);
            }
            Assert.True(boss.IsBossDead());
            host.Wait(1.5f);
            string win = host.Show();
            // 5000 + 0.3 x 200 blood + 1500 for a win within 30 s makes SS.
            Assert.Contains("Win/Score: label \"6560\"", win);
            Assert.Contains("Win/Grade: sprite SS", win);
            Assert.Contains("Win/CoinItem/Num", win);
            Assert.Contains("Lottery/LotteryTimes: label \"3\"", win);
            // Each prize slot shows what it credits: coins (1001) and diamonds (1002).
            foreach (ChooseLevelCommItem item in host.Find("UIRoot/BossResultUIMgr(Clone)/Win").GetComponent<BossWinUI>().mItems)
            {
                // Skips the label's first two characters, which precede the number.
                int num = int.Parse(item.NumberLabel.text.Substring(2));
                coins += item.IconSprite.spriteName == "1001" ? num : 0;
                diamonds += item.IconSprite.spriteName == "1002" ? num : 0;
            }
            // Coins end 1000 above the sum of the slots, while diamonds match the slot sum
            // exactly.
            Assert.Equal(coins + 1000, stats.coinCount);
            Assert.Equal(diamonds, stats.specialCurrencyCount);

            host.Run("click LotteryBtn");
            host.Wait(5f);
            Assert.Contains("Lottery/LotteryTimes: label \"2\"", host.Show());
            // Reruns on the in-process host's data folder, so the restart shows what the win
            // saved.
            string restart = GameRun.PlayWithServer(Application.persistentDataPath, url, "show");
            Assert.Contains("MoneyBar/Coin: label \"" + stats.coinCount + "\"", restart);
            Assert.Contains("MoneyBar/Diamond: label \"" + stats.specialCurrencyCount + "\"", restart);
        }
        finally
        {
            server.Kill();
        }
    }

    /// <summary>
    /// A fight that ends while the boss is mid-throw leaves no weapon behind.
    /// </summary>
    [Fact]
    public void AFightEndedMidThrowLeavesNoWeaponBehind()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            GameHost host = StartFight(url);
            host.Run("key Mouse0");
            host.Wait(1f);
            host.Run("swipe right");
            Animation anim = BossManager.Instance.GetComponentInChildren<Animation>();
            // Steps at most 600 frames of 1/30 s (20 s) until either attack animation plays, so
            // the reset lands mid-throw.
            for (int i = 0; i < 600 && !anim.IsPlaying("Attack01") && !anim.IsPlaying("Attack02"); i++)
            {
                host.Wait(1 / 30f);
            }
            Assert.True(anim.IsPlaying("Attack01") || anim.IsPlaying("Attack02"));
            BossManager.Instance.Reset();
            host.Wait(1.5f);
            // Searches inactive children as well, so any weapon left switched on fails the test.
            Assert.DoesNotContain(BossManager.Instance.GetComponentsInChildren<BossItemBase>(true), item => item.gameObject.activeSelf);
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void ALostFightOffersToBuyATryWhichStaysUnpaid()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            GameHost host = StartFight(url);
            host.Run("key Mouse0");
            host.Wait(0.5f);
            // A lance of 10000 is far beyond the runner's blood, so the run is lost.
            Make<BossWeaponController>(host, (int)BossSkill.Lance, 10000);
            host.Wait(1.5f);
            host.Run("click UIRoot/WndResurrectUIMgr(Clone)/Resurrect/CloseBtn");
            host.Wait(1f);
            // One try spent out of three leaves 2.
            Assert.Contains("Lose/Residue: label \"2\"", host.Show());

            // The other two tries are spent; playing again offers to buy one, short of diamonds
            // through the store, which does not pay.
            BossNetWork.Instance.RequestToEnterBoss(delegate { });
            BossNetWork.Instance.RequestToEnterBoss(delegate { });
            host.Wait(1f);
            // 4 diamonds is below the 10 a try costs, so the purchase goes to the store.
            GameProfile.SharedInstance.Player.specialCurrencyCount = 4;
            host.Run("click PlayAgainBtn");
            host.Wait(1f);
            // Confirms every common dialog with an OkBtn until none is left, whatever number the
            // purchase flow shows.
            while (System.Text.RegularExpressions.Regex.IsMatch(host.Show(), @"CommonDilalogMgr\(Clone\)/\w+/OkBtn: button"))
            {
                host.Run("click OkBtn");
                host.Wait(1f);
            }
            Assert.Equal(0, BossConfigData.Instance.mResidueNum);
            // The diamonds are untouched, since the store answered not paid.
            Assert.Equal(4, GameProfile.SharedInstance.Player.specialCurrencyCount);
            Assert.DoesNotContain("CullPanel", host.Show());
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void AFullLetterWordBringsTheEndlessBossWhosePrizeIsKeptAndTheRunGoesOn()
    {
        GameHost host = new GameHost();
        host.Output = new StringWriter();
        // Boots with no server URL; this endless run needs none.
        host.Boot(GameRun.NewDataFolder(), null, 1);
        host.Run("click StartBtn");
        host.Run("click StartGameButton");
        host.Wait(5f);
        GameController game = GameController.SharedInstance;
        Assert.True(game.IsGameStarted);
        // The run is held where it is while the boss is fought.
        game.IsPaused = true;
        int diamonds = GameProfile.SharedInstance.Player.specialCurrencyCount;
        // Finishing every collected letter completes the word, which brings the boss into the
        // endless run.
        foreach (LetterData letter in LetterCollectManager.mLetterDatas.ToArray())
        {
            LetterCollectManager.FinshOneLetter(letter.strLetter);
        }
        Assert.True(game.IsBossingInEndless);
        host.Wait(3f);
        // The endless boss has 600 blood, so three rattlers at 200 each kill it.
        Assert.Equal("600/600", host.Find("UIRoot/BossGamingUIMgr(Clone)/BossGamingUI/BossBlood/BloodValue").GetComponent<UILabel>().text);
        GamePlayer.SharedInstance.IsSliding = true;
        for (int i = 0; i < 3; i++)
        {
            Make<BossWeaponController>(host, (int)BossSkill.Rattler, 100);
            host.Wait(1f);
        }
        host.Wait(1.5f);
        Assert.False(game.IsBossingInEndless);
        Assert.True(game.IsGameStarted);
        // The endless boss's prize is 5 diamonds, and the run continues afterwards.
        Assert.Equal(diamonds + 5, GameProfile.SharedInstance.Player.specialCurrencyCount);
        // A serverless rerun on the same folder checks that the prize was saved.
        Assert.Contains("MoneyBar/Diamond: label \"" + (diamonds + 5) + "\"", GameRun.Play(Application.persistentDataPath, "show"));
    }

    [Fact]
    public void TheGradeFollowsTheScoreAndAFastWinScoresMore()
    {
        LoadConfigMgr config = LoadConfigMgr.Instance;
        // 6500 is the lowest SS score: one point less, 6499, grades S.
        Assert.Equal((int)BossGrade.BossGrade_SS, config.GetBossResultConfigDataByScore(6500).grade);
        Assert.Equal((int)BossGrade.BossGrade_S, config.GetBossResultConfigDataByScore(6499).grade);
        Assert.Equal((int)BossGrade.BossGrade_B, config.GetBossResultConfigDataByScore(0).grade);
        // A win within 30 s adds 1500, at 31 s it adds 1000, and by 500 s it adds nothing.
        Assert.Equal(1500, GameProfile.SharedInstance.GetPlayBossAddScore(30));
        Assert.Equal(1000, GameProfile.SharedInstance.GetPlayBossAddScore(31));
        Assert.Equal(0, GameProfile.SharedInstance.GetPlayBossAddScore(500));
    }
}
