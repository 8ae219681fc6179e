using Xunit;

public class StartTests
{
	[Fact]
	public void TheStartCommandShowsTheHomePageWithItsButtons()
	{
		var game = new Session();
		string screen = game.Run("wait 5\nscreen");
		Assert.Contains("scene: MainMenu", game.All);
		Assert.Contains("UIHomePage(Clone)/btCareer [button", screen);
		Assert.Contains("UIHomePage(Clone)/btQuickGame [button", screen);
		Assert.DoesNotContain("Exception", game.All);
	}
}
