using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void ThePlayerTurnsTheCoinsByADragAroundTheCentreAndHisTurnBegins()
	{
		Play.NewGame(Play.PlayerWinsToss);
		Assert.Equal(0, Play.Game.action);
		CoinInfo coin = Play.Game.coin[1];
		Vector3 before = coin.clip.transform.position;
		Host.Drag(new Vector2(340, 400), new Vector2(240, 500));	// a quarter turn
		Vector3 after = coin.clip.transform.position;
		Assert.Equal(-before.z, after.x, 2);
		Assert.Equal(before.x, after.z, 2);
		Assert.Equal(after.x, coin.p0.x, 2);
		Assert.Equal(1, Play.Game.action);
		Assert.Equal(Play.YourTurn, Play.Instruction);
	}

	static void MoveMouse(float x, float y, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Input.SetMouse(new Vector2(x, y), true);
			Host.Wait(Engine.FrameTime);
		}
	}

	[Fact]
	public void ThePlayerPlacesPullsAndReleasesTheStrikerAndTheCoinsMoveAndStop()
	{
		Play.PlayerTurn();
		Transform striker = Play.Coin("Striker").clip.transform;
		Host.Drag(new Vector2(400, 240), new Vector2(300, 100));	// a press away from the striker
		Assert.Equal(new Vector3(0, 0, -160), striker.position);
		Assert.Equal(1, Play.Game.action);

		MoveMouse(240, 240, 1);
		MoveMouse(450, 240, 40);	// along the baseline, past its end
		Assert.Equal(new Vector3(130, 0, -160), striker.position);
		MoveMouse(370, 190, 1);		// pulled back 50: the guide arrow
		Assert.NotNull(GameObject.Find("DirectionArrow"));
		MoveMouse(370, 230, 1);		// back within 30: no arrow, the striker is placed again
		Assert.Null(GameObject.Find("DirectionArrow"));
		CONTROLLER.guideLineOn = false;
		MoveMouse(430, 160, 1);		// pulled back 100, towards the lower right: aimed at the centre
		Assert.Null(GameObject.Find("DirectionArrow"));
		Assert.Equal(new Vector3(130, 0, -160), striker.position);

		Input.SetMouse(new Vector2(430, 160), false);
		string printed = Play.Printed(() => Host.Wait(Engine.FrameTime));
		Assert.Contains("PowerLength :: 20", printed);	// a pull of 100: a power of 100 / 5
		Assert.Equal(2, Play.Game.action);
		Host.Wait(0.5f);
		Assert.True(striker.position.z > -100);
		Assert.Contains(Play.Game.coin, c => c.type != "Striker" && (c.vx != 0 || c.vy != 0));
		Play.Settle();
		Assert.All(Play.Game.coin, c => Assert.True(c.vx == 0 && c.vy == 0));
		Assert.NotEqual(2, Play.Game.action);
	}

	// The resting coin's speed after the moving coin hits it at a glance.
	static float GlancingHit(int resting, int moving)
	{
		Play.Start();
		Host.Wait(0.1f);
		CoinInfo[] coin = Play.Game.coin;
		for (int i = 0; i < coin.Length; i++)
		{
			coin[i].coinStatus = "onMenu";
			coin[i].vx = coin[i].vy = 0;
			coin[i].p0 = coin[i].p1 = new Vector2(-153 + 34 * (i % 10), i < 10 ? 290 : -290);
		}
		Play.Place(coin[resting], 0, 0);
		Play.Place(coin[moving], -100, 12);
		coin[moving].vx = 25;
		Play.Game.action = 2;
		Host.Wait(0.4f);
		return Mathf.Sqrt(coin[resting].vx * coin[resting].vx + coin[resting].vy * coin[resting].vy);
	}

	[Fact]
	public void AGlancingHitMovesTheCoinFirstInTheHierarchyAsMuchAsAnyOther()
	{
		float first = GlancingHit(0, 10);
		float other = GlancingHit(5, 10);
		Assert.True(other > 5);
		Assert.Equal(other, first, 3);
	}

	[Fact]
	public void TheComputerStrikesByItselfOneAndAHalfSecondsIntoItsTurn()
	{
		Play.Start(seed: Play.ComputerWinsToss);
		Host.Wait(2.5f);
		Host.Click(240, 500);
		while (Play.Game.action != 11)
			Host.Wait(Engine.FrameTime);
		Assert.Equal(Play.MobileTurn, Play.Instruction);
		Transform striker = Play.Coin("Striker").clip.transform;
		Assert.Equal(160, striker.position.z);
		Assert.InRange(striker.position.x, -110, 110);
		Host.Wait(1.48f);
		Assert.Equal(11, Play.Game.action);
		Host.Wait(0.06f);
		Assert.Equal(2, Play.Game.action);
		Host.Wait(0.2f);
		Assert.True(striker.position.z < 160);

		// its next turn: it picks a coin and a hole and places the striker for them
		Play.PlayerTurn();
		Play.ShootUp(40);
		string printed = Play.Printed(Play.Settle);
		Assert.Equal(11, Play.Game.action);
		Assert.Contains("LengthSet: ", printed);
		striker = Play.Coin("Striker").clip.transform;
		Assert.Equal(160, striker.position.z);
		Assert.InRange(striker.position.x, -130, 130);
		Host.Wait(1.6f);
		Assert.Equal(2, Play.Game.action);
	}

	[Fact]
	public void SoundsPlayAtTheirVolumesOnlyWhenSoundIsOnAndAreCleared()
	{
		Play.PlayerTurn();
		Play.Place(Play.Coin("White"), -200, 200);
		string printed = Play.Printed(() =>
		{
			Host.Drag(Play.StrikerOnScreen, new Vector2(240, 140));
			Assert.NotNull(GameObject.Find("strikerRelease(Clone)"));
			Host.Wait(0.5f);	// the clip's length
			Assert.Null(GameObject.Find("strikerRelease(Clone)"));
			Assert.Equal(2, Play.Game.action);
			Play.Settle();
		});
		Assert.Contains("sound strikerRelease at volume 0.67", printed);	// a power of 20 out of 30
		Assert.Matches("sound Pocket at volume (0.[6-9]|1.00)", printed);
		Assert.Matches("sound coinHit1 at volume 0.[1-9]", printed);
		Assert.DoesNotContain(Engine.Objects, o => o.name.EndsWith("(Clone)"));
		printed = Play.Printed(() => { Play.ShootUp(150); Play.Settle(); });	// hard into the top cushion
		Assert.Contains("sound strikerRelease at volume 1.00", printed);
		Assert.Matches("sound coinHit2 at volume 0.[1-9]", printed);

		Play.PlayerTurn();
		CONTROLLER.soundOn = false;
		Play.Place(Play.Coin("White"), -200, 200);
		printed = Play.Printed(() => { Host.Drag(Play.StrikerOnScreen, new Vector2(240, 140)); Play.Settle(); });
		Assert.DoesNotContain("sound", printed);
	}
}
