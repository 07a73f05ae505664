using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Escape in a game shows the EZ pause menu; the app suspended, the touch one.
public class PauseTests
{
	static List<Vector3> CoinPositions()
	{
		List<Vector3> positions = new List<Vector3>();
		foreach (CoinInfo c in Play.Game.coin)
			positions.Add(c.clip.transform.position);
		return positions;
	}

	// A shot under way, then the pause.
	static void PauseAMovingShot(bool touch)
	{
		Play.PlayerTurn();
		Host.Drag(Play.StrikerOnScreen, new Vector2(240, 140));
		Host.Wait(0.3f);
		Assert.Equal(2, Play.Game.action);
		if (touch)
			Host.Suspend();
		else
			Host.Key(KeyCode.Escape);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void APausedGameStaysFrozenUntilResumeGoesOn(bool touch)
	{
		PauseAMovingShot(touch);
		string pause = touch ? "PauseUI" : "PauseEZ";
		Assert.True(Play.Shown(pause));
		Assert.True(CONTROLLER.isPaused);
		Assert.Equal(-1, Play.Game.action);
		Assert.False(Scene.GameCamera.gameObject.active);
		List<Vector3> frozen = CoinPositions();
		Host.Wait(1);
		Assert.Equal(frozen, CoinPositions());
		Play.Press(touch, 240, 260);
		Assert.False(Play.Shown(pause));
		Assert.True(Scene.GameCamera.gameObject.active);
		Assert.Equal(2, Play.Game.action);
		Host.Wait(0.1f);
		Assert.NotEqual(frozen, CoinPositions());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ThePauseMenusScreensReturnToItAndItsNewGameStartsAfresh(bool touch)
	{
		PauseAMovingShot(touch);
		Host.Wait(0.3f);
		string pause = touch ? "PauseUI" : "PauseEZ";
		string[] screens = touch ? new string[] { "OptionsUI", "HelpUI", "AboutUI" } : new string[] { "OptionsEZ", "HelpEZ", "AboutEZ" };
		for (int i = 0; i < 3; i++)
		{
			Play.Press(touch, 240, 470 - 70 * i);
			Assert.True(Play.Shown(screens[i]));
			Host.Key(KeyCode.Escape);
			Assert.False(Play.Shown(screens[i]));
			Assert.True(Play.Shown(pause));
			Assert.False(Play.Shown(touch ? "MainMenuUI" : "MainMenuEZ"));
			Host.Wait(0.3f);
		}
		Play.Press(touch, 240, 540);
		Assert.False(Play.Shown(pause));
		Assert.Equal(100, Play.Game.action);
		Assert.Equal(new Vector3(0, 0, -160), Play.Coin("Striker").clip.transform.position);
		Assert.Equal(20, System.Array.FindAll(Play.Game.coin, c => c.coinStatus == "onBoard" && c.vx == 0 && c.vy == 0).Length);
	}

	[Fact]
	public void SuspendingOutsideAGameShowsNoPauseMenu()
	{
		Play.Start(touch: true);
		Host.Wait(2.5f);
		Host.Suspend();
		Assert.False(Play.Shown("PauseUI"));
		Assert.True(Play.Shown("MainMenuUI"));
	}
}
