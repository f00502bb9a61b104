/*
 * Exercises the settings window and the features near it: the account id and sound switches, the
 * notice and message windows, CD keys, the nickname dialog, and the statistics sent at start. It
 * also checks a boost banner during a run. Most tests make a first run that changes something and
 * a second run on the same data folder that checks it was saved. Tests that need the server start
 * it themselves and kill it in finally.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class SettingsTests
{
    const string Setting = "UIRoot/PELRIMEXSettingMgr(Clone)/SettingMainUI/";
    const string Lobby = "UIRoot/Lobby(Clone)/";
    const string NickName = "UIRoot/WndNickNameUIMgr(Clone)/NickNameUI/NickName: label ";

    [Fact]
    public void TheSettingsShowTheAccountAndKeepASwitchOffAfterARestart()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            string data = GameRun.NewDataFolder();
            string first = GameRun.PlayWithServer(data, url, "click SettingBtn", "wait 0.5", "show",
                "click BGM", "click Effects", "click NoticeBtn", "wait 0.5", "show",
                "click UIRoot/AnnouncementTextWindow(Clone)/CloseBtn", "click SettingBtn", "click UserMessageBtn",
                "type Message hello", "click SendBtn", "wait 0.5", "show", "click " + Setting + "UserMessageUI/CloseBtn",
                "click " + Setting + "CloseBtn", "show");
            // The account id is three groups of six digits; it is captured so the second run can
            // require the same value.
            Match account = Regex.Match(first, Regex.Escape(Setting) + "SettingModule/AccountID: label \"(\\d{6} \\d{6} \\d{6})\"");
            Assert.True(account.Success, first);
            Assert.Contains(Setting + "GameVersion: label \"版本号：1.0.8\"", first);
            Assert.Contains("UIRoot/AnnouncementTextWindow(Clone)/Title: label \"公告\"", first);
            Assert.Contains(Setting + "UserMessageUI/Tip: label \"提交成功，感谢您的留言\"", first);
            // The lobby's setting button must appear after the message tip, which means both
            // windows have been closed.
            string afterClose = first.Substring(first.IndexOf("提交成功"));
            Assert.Contains(Lobby + "CharacterSelect/SettingBtn: button", afterClose);
            Assert.DoesNotContain("Exception", first);

            string second = GameRun.PlayWithServer(data, url, "click SettingBtn", "wait 0.5", "show");
            Assert.Contains(Setting + "SettingModule/AccountID: label \"" + account.Groups[1].Value + "\"", second);
            // BGM and Effects were each clicked once and stay off after the restart; Sound was
            // never clicked and stays on.
            Assert.Contains(Setting + "SettingModule/BGM: sprite SwitchOff", second);
            Assert.Contains(Setting + "SettingModule/Effects: sprite SwitchOff", second);
            Assert.Contains(Setting + "SettingModule/Sound: sprite SwitchOn", second);
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void ACDKeyCreditsWhatItNamesOnceAndAWrongKeyIsRefused()
    {
        Process server;
        string url = GameRun.StartServer(out server);
        try
        {
            string data = GameRun.NewDataFolder();
            // An unknown key is refused, and coins stay at the starting 2000.
            string wrong = GameRun.PlayWithServer(data, url, "click SettingBtn", "click CDkeyBtn",
                "type KeyInput NOSUCHKEY", "click RedeemBtn", "wait 0.5", "show");
            Assert.Contains("UIRoot/CDkeyRedeemWindow(Clone)/Tip: label \"兑换码无效或已使用\"", wrong);
            Assert.Contains(Lobby + "Bg/MoneyBar/Coin: label \"2000\"", wrong);

            string right = GameRun.PlayWithServer(data, url, "click SettingBtn", "click CDkeyBtn",
                "type KeyInput WELCOME2026", "click RedeemBtn", "wait 0.5", "click RedeemBtn", "wait 0.5", "show");
            Assert.Contains("UIRoot/CDkeyRedeemWindow(Clone)/Tip: label \"兑换码无效或已使用\"", right);
            Assert.Contains(Lobby + "Bg/MoneyBar/Coin: label \"2500\"", right);
            Assert.Contains(Lobby + "Bg/MoneyBar/Diamond: label \"30\"", right);

            // A run without the server still shows 2500, so the credit was written to the data
            // folder.
            Assert.Contains(Lobby + "Bg/MoneyBar/Coin: label \"2500\"", GameRun.Play(data, "show"));
        }
        finally
        {
            server.Kill();
        }
    }

    [Fact]
    public void ANicknameTypedAndConfirmedIsKept()
    {
        string data = GameRun.NewDataFolder();
        // The typed name has spaces on both sides, and the second run expects "Runner Joe" with
        // them trimmed; OK closes the dialog, so no nickname label appears in this run.
        string first = GameRun.Play(data, "click NickNameBtn", "type NickName   Runner Joe  ", "click OkButton", "show");
        Assert.DoesNotContain(NickName, first);

        string second = GameRun.Play(data, "click NickNameBtn", "show");
        Assert.Contains(NickName + "\"Runner Joe\"", second);
    }

    [Fact]
    public void AnEmptyNicknameOrTheHintIsRefused()
    {
        string data = GameRun.NewDataFolder();
        // OK with nothing typed leaves the hint text, and OK after only spaces leaves an empty
        // label; both times the dialog is still shown.
        string output = GameRun.Play(data, "click NickNameBtn", "click OkButton", "show",
            "type NickName    ", "click OkButton", "show");
        Assert.Contains(NickName + "\"You can type here\"", output);
        Assert.Contains(NickName + "\"\"", output);
        // Nothing was saved, so a fresh run shows the hint again.
        Assert.Contains(NickName + "\"You can type here\"", GameRun.Play(data, "click NickNameBtn", "show"));
    }

    [Fact]
    public void TheStatisticsOfTheLastSessionAreReportedAtStartAndTheAnalysisIsDeleted()
    {
        string data = GameRun.NewDataFolder();
        // Seeds one button count and one boss analysis record as an earlier session would leave
        // them; the analysis value is a JSON string nested inside JSON, which is why the quotes
        // are escaped.
        File.WriteAllText(Path.Combine(data, "DLStatisticsBtn.txt"), "{\"DLStatisticsBtn\":{\"0\":3}}");
        File.WriteAllText(Path.Combine(data, "DataAnalysisStatistics.txt"),
            "{\"data\":{\"boss_300001\":\"{\\\"boss_id\\\":300001,\\\"challenge_count\\\":2,\\\"win_count\\\":1}\"}}");
        string output = GameRun.Play(data, "show");
        // The button report must be a single line holding the method, BtnState=0 and count=3; the
        // \b stops values such as count=30 from matching.
        Assert.Contains(output.Split('\n'), line => line.Contains("method=StatisticsBtn") && Regex.IsMatch(line, "BtnState=0\\b") && Regex.IsMatch(line, "count=3\\b"));
        Assert.Contains("method=DataAnalysisStatistics_boss", output);
        Assert.Contains("challenge_count=2", output);
        // After reporting, the analysis file is deleted, while the button file is kept.
        Assert.False(File.Exists(Path.Combine(data, "DataAnalysisStatistics.txt")));
        Assert.True(File.Exists(Path.Combine(data, "DLStatisticsBtn.txt")));
    }

    /// <summary>
    /// The boost picked up on the right lane shows the boost banner with the active character's
    /// face.
    /// </summary>
    [Fact]
    public void ABoostPickedUpInTheRunShowsTheBoostBanner()
    {
        // After the start, a right swipe at 3.6 seconds takes the run into the lane with the
        // boost; the banner's face matches the active character 1001.
        string run = GameRun.Play(GameRun.NewDataFolder(), "click StartBtn", "click StartGameButton", "wait 3.6", "swipe right",
            "wait 4", "show");
        Assert.DoesNotContain("Exception", run);
        Assert.Contains("pickup_boost", run);
        Assert.Contains("UIRoot/IngameUIMgr(Clone)/Boost/Left/Role: sprite Face1001", run);
    }
}
