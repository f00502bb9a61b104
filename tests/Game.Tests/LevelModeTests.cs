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
        Assert.Contains("/Content: label \"还需1能量才能开始关卡游戏,", output);
        Assert.Contains("not paid", output);
        Assert.DoesNotContain("CullPanel", output);
        Assert.Contains(Choose + "NormalPassBtn: button", output.Substring(output.LastIndexOf("not paid")));
        string after = GameRun.Play(data, "show");
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Energy: label \"0\"", after);
    }
}
