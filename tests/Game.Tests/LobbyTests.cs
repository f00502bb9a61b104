/*
 * Checks the lobby's character carousel: the starting money, picking another character, and buying
 * one with or without enough currency. Each test makes a second run on the same data folder to see
 * what was saved.
 */
using Xunit;

public class LobbyTests
{
    /// <summary>
    /// Every character is read through this one slot path, so each assert sees whichever character
    /// the carousel shows at that point.
    /// </summary>
    const string Slot = "UIRoot/Lobby(Clone)/CharacterSelect/CharacterRoot/Slots/CharacterSelectInfo(Clone)/";

    [Fact]
    public void TheLobbyShowsTheStartingMoneyAndKeepsTheSelectedCharacter()
    {
        string data = GameRun.NewDataFolder();
        string first = GameRun.Play(data, "show", "click Next", "wait 0.5", "click SelectButton", "show");
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Coin: label \"2000\"", first);
        Assert.Contains(Slot + "CurrentCharacter: label \"当前角色：阿飞\"", first);
        Assert.Contains(Slot + "CurrentCharacter: label \"当前角色：小美\"", first);
        Assert.DoesNotContain("Exception", first);

        string second = GameRun.Play(data, "show");
        Assert.Contains(Slot + "CurrentCharacter: label \"当前角色：小美\"", second);
        Assert.Contains(Slot + "Selected: sprite Selected", second);
    }

    [Fact]
    public void APurchaseWithoutMoneyLeavesTheCharacterLocked()
    {
        string data = GameRun.NewDataFolder();
        // Two Next clicks reach a character whose purchase fails here; afterwards the buy button
        // remains and diamonds stay at 20.
        string first = GameRun.Play(data, "click Next", "wait 0.5", "click Next", "wait 0.5", "click BuyButton", "wait 0.5", "show");
        Assert.Contains("not paid", first);
        Assert.Contains(Slot + "Buy/BuyButton: button", first);
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Diamond: label \"20\"", first);

        string second = GameRun.Play(data, "show", "click Next", "wait 0.5", "click Next", "wait 0.5", "show");
        Assert.Contains(Slot + "Buy/BuyButton: button", second);
        Assert.Contains(Slot + "CurrentCharacter: label \"当前角色：阿飞\"", second);
    }

    [Fact]
    public void APurchaseWithEnoughCoinsUnlocksAndSelectsTheCharacter()
    {
        string data = GameRun.NewDataFolder();
        // Three Next clicks reach a character bought with coins; coins falling from 2000 to 500
        // means a price of 1500.
        string first = GameRun.Play(data, "click Next", "wait 0.5", "click Next", "wait 0.5", "click Next", "wait 0.5",
            "click BuyButton", "wait 0.5", "show");
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Coin: label \"500\"", first);
        Assert.Contains(Slot + "CurrentCharacter: label \"当前角色：大壮\"", first);

        string second = GameRun.Play(data, "show");
        Assert.Contains("UIRoot/Lobby(Clone)/Bg/MoneyBar/Coin: label \"500\"", second);
        Assert.Contains(Slot + "CurrentCharacter: label \"当前角色：大壮\"", second);
    }
}
