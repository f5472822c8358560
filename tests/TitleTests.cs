using GooglePlayGames;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void PlayAsksAboutSignInOnceAndTheRefusalIsRemembered()
	{
		World.Start();
		Assert.Equal(GameState.Title, Game.state);
		World.Click("PLAY");
		Assert.True(World.Shows("WOULD YOU LIKE TO SIGN IN"));
		World.Click("NO");
		Assert.True(World.Shows("YOU MAY LOG IN AT ANY TIME"));
		World.Click("OKAY");
		Assert.Equal(GameState.Menu, Game.state);

		World.Restart();
		World.Click("PLAY");
		Assert.Equal(GameState.Menu, Game.state);
	}
}
