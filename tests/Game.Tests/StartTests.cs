using Xunit;

public class StartTests
{
    [Fact]
    public void TheGameBootsAndAnswersCommands()
    {
        string output = GameRun.Play(GameRun.NewDataFolder(), "show", "wait 0.5", "click NoSuchButton");
        Assert.Contains("error: click NoSuchButton: no active object NoSuchButton", output);
    }
}
