using Xunit;

/// <summary>
/// The example start: the main window shows, a button opens its page, quit saves.
/// </summary>
public class StartTests
{
    [Fact]
    public void StartShowsMainWindowOpensPageAndSavesOnQuit()
    {
        var run = new GameRun();
        var shows = GameRun.Shows(run.Play("show\nclick GameWindow/Information\nwait 1\nshow"));
        Assert.Equal("0", GameRun.Label(shows[0], "GameWindow/coinLabel"));
        Assert.Equal("0", GameRun.Label(shows[0], "GameWindow/diamondLabel"));
        Assert.True(shows[0].ContainsKey("GameWindow/Shop"));
        Assert.False(shows[0].ContainsKey("Page_Information/GameObject/BG/Close"));
        Assert.True(shows[1].ContainsKey("Page_Information/GameObject/BG/Close"));
        Assert.Equal("0", run.Saved("Game_money_Money1"));
    }
}
