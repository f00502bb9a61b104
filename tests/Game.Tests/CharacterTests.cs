/*
 * Drives the game host with scripted clicks, waits and "show" screen dumps, then checks the
 * printed transcript. Each test starts from a fresh data folder, sometimes seeded with a save
 * through DataWithSave, and sometimes runs against a local server process started by GameRun. A
 * transcript holds every dump of a run, so After cuts it to the part after the last occurrence of
 * a mark when a check must hold at a later point. Reusing one data folder in a second run checks
 * what the first run saved. The in-process test boots GameHost directly and reads object scales
 * instead of text.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class CharacterTests
{
    /// <summary>
    /// Path prefixes of lines in the screen dump; Coin and Lobby end in ": label " so that
    /// appending a quoted value gives the full expected line.
    /// </summary>
    const string Info = "UIRoot/PELRIMEXCharacterInfoMgr(Clone)/MainUI/";
    const string Level = Info + "Store/UnLockState/";
    const string Coin = "UIRoot/Lobby(Clone)/Bg/MoneyBar/Coin: label ";
    const string Lobby = "UIRoot/Lobby(Clone)/CharacterSelect/CharacterRoot/Slots/CharacterSelectInfo(Clone)/CurrentCharacter: label ";

    static string DataWithSave(string save)
    {
        // Writing the save as GameProfile.txt into a new folder makes the game start from that
        // profile instead of a new player.
        string data = GameRun.NewDataFolder();
        File.WriteAllText(Path.Combine(data, "GameProfile.txt"), save);
        return data;
    }

    static string After(string output, string mark)
    {
        // LastIndexOf picks the last occurrence, so the result covers only the final dumps; if the
        // mark is absent it returns -1 and Substring throws, which fails the test.
        return output.Substring(output.LastIndexOf(mark));
    }

    static string PlayOnServer(string dataFile, string data, params string[] commands)
    {
        Process server;
        // With a null dataFile StartServer passes no --data argument, so the server uses its own
        // data file.
        string url = GameRun.StartServer(out server, dataFile);
        try
        {
            return GameRun.PlayWithServer(data, url, commands);
        }
        finally
        {
            // Killing in finally ends the server process even when the game run throws.
            server.Kill();
        }
    }

    [Fact]
    public void TheInfoScreenBrowsesLevelsUpWithCoinsAndKeepsItAfterARestart()
    {
        string data = GameRun.NewDataFolder();
        string first = GameRun.Play(data, "click CharacterInfoBtn", "wait 0.3", "show",
            "click NextRoleBtn", "wait 0.3", "show", "click UnSelectedBtn", "click PreRoleBtn", "wait 0.3",
            "click UpLeveBtn", "wait 0.3", "click UpLeveBtn", "wait 0.3", "show",
            "click UpLeveBtn", "wait 0.3", "show", "click OkBtn", "wait 0.5",
            "click KeyMaxUpLeveBtn", "wait 0.3", "click OkBtn", "wait 0.5", "show",
            "click CloseBtn", "wait 0.3", "show");
        Assert.Contains(Info + "Num: label \"1/4\"", first);
        Assert.Contains(Level + "CostNum: label \"x500\"", first);
        Assert.Contains(Level + "Properties/Coin/Next: label \"2%\"", first);
        Assert.Contains(Info + "Num: label \"2/4\"", first);
        Assert.Contains(Info + "Store/Name: label \"小美\"", first);
        Assert.Contains("还需1000金币才能升级角色", first);
        Assert.Contains("runningman.levelmax (no store: not paid)", first);
        // Only the text after the last unpaid max-level purchase is checked here, so Lv.3 and 500
        // coins are the state the failed purchase left behind.
        string unpaid = After(first, "levelmax (no store: not paid)");
        Assert.Contains(Level + "CurLeve: label \"Lv.3\"", unpaid);
        Assert.Contains(Coin + "\"500\"", unpaid);
        // The lobby line must appear after the last dump of the max-level button's label, which is
        // after the close.
        Assert.Contains(Lobby + "\"当前角色：小美\"", After(first, Info + "Store/UnLockState/KeyMaxUpLeveBtn/Label"));
        Assert.DoesNotContain("Exception", first);

        // The same data folder as the first run, so these checks read what the first run saved.
        string second = GameRun.Play(data, "click CharacterInfoBtn", "wait 0.3", "click PreRoleBtn", "wait 0.3", "show");
        Assert.Contains(Level + "CurLeve: label \"Lv.3\"", second);
        Assert.Contains(Level + "CostNum: label \"x1500\"", second);
        Assert.Contains(Coin + "\"500\"", second);
    }

    [Fact]
    public void ALevelUpTakesCoinsAndPropsAndStopsAtTheMaxLevel()
    {
        string[] levelUp = { "click CharacterInfoBtn", "wait 0.3", "click UpLeveBtn", "wait 0.3", "show" };

        // Character 1001 at level 7 with 20000 coins and no level-up props: the level stays 7, the
        // coins stay 20000, and the prop panel asks for one more.
        string noProps = GameRun.Play(DataWithSave("{\"Player\":{\"coinCount\":20000},\"Characters\":[{\"characterId\":1001,\"leve\":7}]}"), levelUp);
        Assert.Contains("CharacterLevelUpPropItemInfoPanel(Clone)/Need: label \"还需1个\"", noProps);
        Assert.Contains(Level + "CurLeve: label \"Lv.7\"", noProps);
        Assert.Contains(Coin + "\"20000\"", noProps);

        // With two of prop 4001 the level goes from 7 to 8, costs 3500 coins (20000 to 16500) and
        // leaves the prop counter at 1/2.
        string props = GameRun.Play(DataWithSave("{\"Player\":{\"coinCount\":20000,\"mLevelUpPropNum\":{\"4001\":2}},\"Characters\":[{\"characterId\":1001,\"leve\":7}]}"), levelUp);
        Assert.Contains(Level + "CurLeve: label \"Lv.8\"", props);
        Assert.Contains(Coin + "\"16500\"", props);
        Assert.Contains(Level + "LevelUpProp/PropItem1/Num: label \"1/2\"", props);

        // Starting at level 9 one level-up reaches level 10; the max button is disabled with its
        // full-level label and the level-up button no longer shows.
        string max = GameRun.Play(DataWithSave("{\"Player\":{\"coinCount\":20000,\"mLevelUpPropNum\":{\"4001\":2,\"4002\":1}},\"Characters\":[{\"characterId\":1001,\"leve\":9}]}"), levelUp);
        Assert.Contains(Level + "CurLeve: label \"Lv.10\"", max);
        Assert.Contains(Level + "KeyMaxUpLeveBtn: button (disabled)", max);
        Assert.Contains(Level + "KeyMaxUpLeveBtn/Label: label \"已满级\"", max);
        Assert.DoesNotContain(Level + "UpLeveBtn: button", max);
        Assert.DoesNotContain("Exception", noProps + props + max);
    }

    [Fact]
    public void TheListFollowsTheServersOrderAndPutsNameTagCharactersNext()
    {
        // Character 1003 saved with ownNameBrandNum 20 is the case the tips count of 1 and the red
        // dot on entry 1_001 are asserted for.
        string data = DataWithSave("{\"Characters\":[{\"characterId\":1003,\"ownNameBrandNum\":20}]}");
        string output = PlayOnServer(null, data, "wait 1", "show", "click CharacterInfoBtn", "wait 0.3",
            "click NextRoleBtn", "wait 0.3", "show", "click NextRoleBtn", "wait 0.3", "show");
        Assert.Contains("CharacterInfoBtn/Tips/Num: label \"1\"", output);
        Assert.Contains(Info + "ListPanel/Grid/1_001/Dot: sprite RedDot", output);
        Assert.Contains(Info + "Num: label \"2/4\"", output);
        Assert.Contains(Info + "Store/Name: label \"小刚\"", output);
        // The name is checked after the last "3/4" dump, so it belongs to the third entry.
        Assert.Contains(Info + "Store/Name: label \"大壮\"", After(output, Info + "Num: label \"3/4\""));
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void ALimitedCharacterCanBeChosenUntilTheServerDropsItThenClosingGoesBackToTheFirst()
    {
        string serverData = Path.Combine(GameRun.NewDataFolder(), "ServerData.json");
        // got_time is 100 seconds before now and limit_time is 259200 seconds (72 hours), so about
        // 259100 seconds remain, 71:58:20; the "71:5" prefix still matches after several minutes
        // of run time.
        string role = "[{\"id\": 5001, \"limit_time\": 259200, \"got_time\": " + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 100) + "}]";
        // The role is listed for this device's id and for an empty uid.
        File.WriteAllText(serverData, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData.json"))
            .Replace("\"activity/getLimitRole\": {}", "\"activity/getLimitRole\": {\"\": " + role + ", \"limit-test\": " + role + "}"));
        string data = GameRun.NewDataFolder();
        // The device id written here matches the "limit-test" key added to the server data above.
        File.WriteAllText(Path.Combine(data, "device_id"), "limit-test");
        string limited = PlayOnServer(serverData, data, "wait 1", "click Next", "wait 0.5", "click Next", "wait 0.5",
            "click SelectButton", "click CharacterInfoBtn", "wait 0.3", "show");
        Assert.Contains(Info + "Store/Name: label \"小刚\"", limited);
        Assert.Contains(Level + "LimitRestTime: label \"有效时间:[FFFF00]71:5", limited);
        Assert.Contains(Level + "KeyMaxUpLeveBtn/Label: label \"永久拥有\"", limited);

        // This run uses the server's own data, where the limited role is not listed, with the same
        // player folder as the first run.
        string expired = PlayOnServer(null, data, "wait 1", "show", "click LimitCloseBtn", "wait 0.3", "show");
        Assert.Contains("LimitPanel/Content: label \"小刚的限时体验已结束，是否永久拥有？\"", expired);
        Assert.Contains(Lobby + "\"当前角色：阿飞\"", After(expired, "LimitPanel/LimitCloseBtn"));
        Assert.DoesNotContain("Exception", limited + expired);
    }

    [Fact]
    public void LevelsUploadedOnOneDeviceAreRestoredFromTheSettingsOnAnother()
    {
        Process server;
        // One server serves both data folders, so what the first folder's run uploads is there for
        // the second folder to restore.
        string url = GameRun.StartServer(out server);
        try
        {
            GameRun.PlayWithServer(GameRun.NewDataFolder(), url, "wait 0.5", "click CharacterInfoBtn", "wait 0.3",
                "click UpLeveBtn", "wait 0.3", "click UpLeveBtn", "wait 0.5");
            // A fresh folder, so Lv.3 can only come from the restore through the settings screen.
            string data = GameRun.NewDataFolder();
            string restored = GameRun.PlayWithServer(data, url, "wait 0.5", "click SettingBtn", "click RevertCharacterBtn", "wait 0.5",
                "show", "click OkBtn", "click CloseBtn", "click CharacterInfoBtn", "wait 0.3", "show");
            Assert.Contains("CommonDialogUI/Content: label \"恢复成功！\"", restored);
            Assert.Contains(Level + "CurLeve: label \"Lv.3\"", restored);
            Assert.Contains(Coin + "\"2000\"", restored);
            Assert.DoesNotContain("Exception", restored);

            // This run has no server and the same folder, so Lv.3 must come from the local save.
            string restart = GameRun.Play(data, "click CharacterInfoBtn", "wait 0.3", "show");
            Assert.Contains(Level + "CurLeve: label \"Lv.3\"", restart);
        }
        finally
        {
            server.Kill();
        }
    }
}

/// <summary>
/// The character list's sizes inside the test process (see ShopTests).
/// </summary>
[Collection("GameHost in-process")]
public class CharacterInProcessTests
{
    [Fact]
    public void AClickOnADistantCharacterLeavesOnlyItAndItsNeighboursResized()
    {
        const string Grid = "UIRoot/PELRIMEXCharacterInfoMgr(Clone)/MainUI/ListPanel/Grid/";
        GameHost host = new GameHost();
        // A StringWriter takes the host's output so it does not go to the console.
        host.Output = new StringWriter();
        host.Boot(GameRun.NewDataFolder(), null, 1);
        host.Run("click CharacterInfoBtn");
        host.Wait(0.3f);
        // Before any click the first entry, 1_000, is at scale 1.4.
        Assert.Equal(1.4f, host.Find(Grid + "1_000").transform.localScale.x);
        host.Run("click " + Grid + "1_003");
        host.Wait(0.5f);
        Assert.Equal(1.4f, host.Find(Grid + "1_003").transform.localScale.x);
        // After clicking 1_003 it is at 1.4 and the first entry is back to 1.
        Assert.Equal(1f, host.Find(Grid + "1_000").transform.localScale.x);
    }
}
