/*
 * Covers the title screen's sign-in prompt and quit button and the Play Games sign-in, using
 * World.Restart to check what the save keeps between runs.
 */
using System.Linq;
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

		// The refusal is saved: after a restart PLAY goes straight to the menu without asking.
		World.Restart();
		World.Click("PLAY");
		Assert.Equal(GameState.Menu, Game.state);

		// "<" goes back to the title without quitting; QUIT is what calls Application.Quit.
		World.Click("<");
		Assert.Equal(GameState.Title, Game.state);
		Assert.False(Application.quitCalled);
		World.Click("QUIT");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void SignInFailsThenSucceedsAndIsKept()
	{
		PlayGamesPlatform p = PlayGamesPlatform.Instance;
		World.Start();
		// refuseSignIn makes this attempt fail; World.Start clears it on restart, so the next
		// attempt succeeds.
		PlayGamesPlatform.refuseSignIn = true;
		World.Click("PLAY");
		World.ClickImage();
		Assert.True(World.Shows("LOGIN FAILED"));
		World.Click("OKAY");
		Assert.Equal(GameState.Menu, Game.state);

		World.Restart();
		World.Click("PLAY");
		World.ClickImage();
		Assert.Equal(GameState.Menu, Game.state);
		World.Click("ACHIEVEMENTS");
		World.Click("LEADERBOARDS");
		// Each menu button opened its Play Games screen once.
		Assert.Equal(1, p.achievementsUIShown);
		Assert.Equal(1, p.leaderboardUIShown);

		World.Restart();
		// The signed-in user is not carried over, but the kept sign-in lets PLAY authenticate
		// again without a prompt.
		Assert.False(p.user.authenticated);
		World.Click("PLAY");
		Assert.Equal(GameState.Menu, Game.state);
		Assert.True(p.user.authenticated);
	}
}
