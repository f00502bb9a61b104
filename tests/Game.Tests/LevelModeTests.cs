using System.IO;
using System.Diagnostics;
using Xunit;

public class LevelModeTests
{
    const string Map = "UIRoot/WorldMapUIMgr(Clone)/BackGround/";
    const string Choose = "UIRoot/WorldMapUIMgr(Clone)/ChooseLevelUI/";

    [Fact]
    public void TheWorldMapOpensWithTheFirstLevelOpenAndADragTurnsIt()
    {
        string data = GameRun.NewDataFolder();
        string output = GameRun.Play(data, "click WorldMapBtn", "wait 0.5", "show", "drag Map 0 -2000", "wait 1", "show");
        string[] screens = output.Split(Map + "BackBtn: button");
        Assert.Equal(3, screens.Length);
        Assert.Contains(Map + "Map/Root/Map0/Level1: label \"1 0星\", button", screens[1]);
        Assert.Contains(Map + "Map/Root/Map0/Level2: label \"2 未开启\", button (disabled)", screens[1]);
        Assert.Contains(Map + "DragMapTips/Label", screens[1]);
        Assert.Contains(Map + "LevelFinger/Finger", screens[1]);
        Assert.DoesNotContain(Map + "Map/Root/Map2", screens[1]);
        Assert.DoesNotContain(Map + "Map/Root/Map0", screens[2]);
        Assert.Contains(Map + "Map/Root/Map2: sprite WorldMap2", screens[2]);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void TheFirstLevelShowsItsGoalsPrizesAndRank()
    {
        string data = GameRun.NewDataFolder();
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            string output = GameRun.PlayWithServer(data, url, "click WorldMapBtn", "wait 0.5", "click Level1", "wait 1", "show");
            Assert.Contains(Choose + "LevelName: label \"1\"", output);
            Assert.Contains("label \"·收集字母[ffff00] RUN [-]\"", output);
            Assert.Contains("label \"·在[ffff00] 60 [-]秒内到达终点\"", output);
            Assert.Contains(Choose + "AwardName: label \"首胜奖励：\"", output);
            Assert.Contains(Choose + "Award0/Number: label \" x500\"", output);
            Assert.Contains(Choose + "Award1/Number: label \" x5\"", output);
            Assert.DoesNotContain(Choose + "Award2", output);
            Assert.Contains(Choose + "Consume/Number: label \" x1\"", output);
            Assert.Contains(Choose + "LevelRank/Rank: label \"本关排名：未通关\"", output);
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void WithoutEnergyTheStartAsksToBuyAndAnUnpaidPurchaseStartsNothing()
    {
        string data = GameRun.NewDataFolder();
        File.WriteAllText(Path.Combine(data, "GameProfile.txt"), "{\"Player\": {\"energyCount\": 0, \"activePlayerCharacter\": 1001}}");
        string output = GameRun.Play(data, "click WorldMapBtn", "wait 0.5", "click Level1", "wait 0.5",
            "click NormalPassBtn", "wait 0.5", "show", "click OkBtn", "wait 0.5", "show");
        Assert.Contains("CommonDialogUI/Content: label \"还需1能量才能开始关卡游戏,", output);
        Assert.Contains("not paid", output);
        Assert.DoesNotContain("CullPanel", output);
        Assert.Contains(Choose + "NormalPassBtn: button", output.Substring(output.LastIndexOf("not paid")));
        string after = GameRun.Play(data, "show");
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Energy: label \"0\"", after);
    }

    const string Result = "UIRoot/LevelResultUIMgr(Clone)/";
    const string Win = "swipe right";

    static readonly string[] StartLevel1 = { "click WorldMapBtn", "wait 0.5", "click Level1", "wait 0.5", "click NormalPassBtn", "wait 5" };

    static string[] Commands(string[] first, params string[] then)
    {
        string[] all = new string[first.Length + then.Length];
        first.CopyTo(all, 0);
        then.CopyTo(all, first.Length);
        return all;
    }

    [Fact]
    public void AClearedLevelCountsUpGivesStarsAndPrizesAndOpensTheNextLevel()
    {
        string data = GameRun.NewDataFolder();
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            // The tip holds the run until a tap; the left lane of the first level is clear.
            string run = GameRun.PlayWithServer(data, url, Commands(StartLevel1, "show", "swipe up", "wait 1", Win,
                "wait 6.5", "show", "wait 4", "show", "click ContinueBtn", "wait 1", "show"));
            string[] screens = run.Split("UIRoot/Lobby(Clone)/Bg/MoneyBar/Coin");
            Assert.Contains("UIRoot/IngameUIMgr(Clone)/LevelStartTip/Title: label \"1\"", run);
            Assert.Contains(Result + "LevelWinUI/Star1: sprite starYellow", run);
            Assert.Contains(Result + "LevelWinUI/Star2: sprite starGray", run);
            Assert.Contains(Result + "LevelRewardUI/Tip: label \"首次通关，获得丰厚奖励！\"", run);
            Assert.Contains(Result + "LevelRewardUI/Items/Award0/Number: label \"金币 x5", run);
            Assert.Contains(Result + "LevelRewardUI/Items/Award1/Number: label \"钻石 x5\"", run);
            Assert.Contains(Map + "Map/Root/Map0/Level1: label \"1 2星\", button", screens[screens.Length - 1]);
            Assert.Contains(Map + "Map/Root/Map0/Level2: label \"2 0星\", button\n", screens[screens.Length - 1]);
            Assert.DoesNotContain("Exception: System.NotImplemented", run);

            // After a restart: progress, prizes and the spent energy are kept; a second clear pays
            // the prize of its stars.
            string again = GameRun.PlayWithServer(data, url, "click WorldMapBtn", "wait 0.5", "show", "click Level1", "wait 0.5",
                "click NormalPassBtn", "wait 5", "swipe up", "wait 1", Win, "wait 11", "show");
            Assert.Contains("MoneyBar/Diamond: label \"25\"", again);
            Assert.Contains("MoneyBar/Energy: label \"4\"", again);
            Assert.Contains(Map + "Map/Root/Map0/Level1: label \"1 2星\", button", again);
            Assert.Contains(Result + "LevelRewardUI/Tip: label \"恭喜！您获得了以下物\"", again);
            Assert.Contains(Result + "LevelRewardUI/Items/Award0/Number: label \"金币 x2", again);
            Assert.DoesNotContain(Result + "LevelRewardUI/Items/Award1", again);
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void ALostLevelShowsTheLoseScreenAndReplayStartsItAgain()
    {
        string data = GameRun.NewDataFolder();
        string run = GameRun.Play(data, Commands(StartLevel1, "swipe up", "wait 6", "click CloseBtn", "wait 2", "show",
            "click PlayAgainBtn", "wait 5", "show"));
        string[] screens = run.Split(Result + "LevelLoseUI/Encourage");
        Assert.Equal(2, screens.Length);
        Assert.Contains(Result + "LevelLoseUI/PlayAgainBtn: button", screens[1]);
        Assert.Contains("UIRoot/IngameUIMgr(Clone)/LevelStartTip/Title: label \"1\"", screens[1]);
        Assert.DoesNotContain(Result + "LevelWinUI", run);

        string after = GameRun.Play(data, "click WorldMapBtn", "wait 0.5", "show");
        Assert.Contains("MoneyBar/Energy: label \"4\"", after);
        Assert.Contains(Map + "Map/Root/Map0/Level2: label \"2 未开启\", button (disabled)", after);
    }
}
