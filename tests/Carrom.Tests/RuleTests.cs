/*
 * Drives the game's rules end to end through the Play helpers. Each test resets the statics and
 * builds a seeded scene, reaches the player's turn, places coins over holes, shoots, and waits for
 * the turn to settle. It then checks the game's action value, the instruction offset, and coin
 * statuses and positions. Play.Settle must follow each shot before any result is read, because
 * until then the coins may still be moving.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The player won the toss: he plays White, his row at (-153, -290), the computer's at (-153, 290).
public class RuleTests
{
	[Fact]
	public void AnEmptyShotPassesTheTurn()
	{
		Play.PlayerTurn();
		// Starting from the left end, this shot meets no coin, so nothing is pocketed and the turn
		// passes to the computer (action 11).
		Play.ShootUp(40);
		Play.Settle();
		Assert.Equal(11, Play.Game.action);
		Assert.Equal(Play.MobileTurn, Play.Instruction);
	}

	// A coin of the type put over the top left hole, then an empty shot: the coin is pocketed.
	static CoinInfo Pocket(string type)
	{
		// Play.Coin returns null if no coin of this type is on the board, and Place would then
		// throw.
		CoinInfo coin = Play.Coin(type);
		Play.Place(coin, -200, 200);
		Play.ShootUp(40);
		Play.Settle();
		return coin;
	}

	[Fact]
	public void PocketingAnOwnCoinKeepsTheTurnAndTheCoinGoesToTheRow()
	{
		Play.PlayerTurn();
		CoinInfo white = Pocket("White");
		Assert.Equal(1, Play.Game.action);
		// Pocketing an own coin keeps action at 1, the player's turn.
		Assert.Equal(Play.YourTurn, Play.Instruction);
		Assert.Equal("onMenu", white.coinStatus);
		Assert.Equal(new Vector3(-153, 0, -290), white.clip.transform.position);
	}

	// From the left end of the baseline, into the bottom left hole.
	static void PocketTheStriker()
	{
		Play.ToLeftEnd();
		Host.Drag(new Vector2(110, 240), new Vector2(110, 200), new Vector2(200, 200), new Vector2(162, 271));
	}

	[Fact]
	public void PocketingTheStrikerAloneCostsAPocketedCoinBackToTheCentreAndTheTurn()
	{
		Play.PlayerTurn();
		CoinInfo white = Pocket("White");
		Assert.Equal("onMenu", white.coinStatus);

		PocketTheStriker();
		// The half second lets the striker fall into its hole, so the foul instruction can be
		// checked before the turn settles.
		Host.Wait(0.5f);
		Assert.Equal("onHole", System.Array.Find(Play.Game.coin, c => c.type == "Striker").coinStatus);
		Assert.Equal(Play.Foul, Play.Instruction);
		Play.Settle();
		Assert.Equal("onBoard", white.coinStatus);
		// The returned coin is only required to lie within 70 of the centre, not on one exact
		// spot.
		Assert.InRange(Play.Distance(white, 0, 0), 0, 70);
		Assert.Equal(11, Play.Game.action);
	}

	[Fact]
	public void AFoulPocketingTheQueenThenAnOwnCoinPutsBothBackOnTheBoard()
	{
		Play.PlayerTurn();
		CoinInfo queen = Play.Coin("Queen");
		CoinInfo white = Play.Coin("White");
		Play.Place(queen, -200, 200);	// first in the coins: pocketed before the white
		Play.Place(white, 200, 200);
		PocketTheStriker();
		Play.Settle();
		// The queen pocketed in the same foul shot is also put back near the centre.
		Assert.Equal("onBoard", queen.coinStatus);
		Assert.InRange(Play.Distance(queen, 0, 0), 0, 70);
		Assert.Equal("onBoard", white.coinStatus);
	}

	[Fact]
	public void APocketedQueenNotCoveredInTheNextShotGoesBackToTheCentre()
	{
		Play.PlayerTurn();
		CoinInfo queen = Pocket("Queen");
		Assert.Equal("onMenu", queen.coinStatus);
		Assert.Equal(1, Play.Game.action);
		// After a pocketed queen the player keeps the turn, and the instruction asks for a cover.
		Assert.Equal(Play.CoverTheQueen, Play.Instruction);

		Play.ShootUp(40);
		Play.Settle();
		Assert.Equal("onBoard", queen.coinStatus);
		Assert.InRange(Play.Distance(queen, 0, 0), 0, 70);
		Assert.Equal(11, Play.Game.action);
	}

	[Fact]
	public void APocketedQueenCoveredByAnOwnCoinInTheNextShotStaysInTheRow()
	{
		Play.PlayerTurn();
		CoinInfo queen = Pocket("Queen");
		// This second Pocket is the next shot, so the white covers the queen.
		CoinInfo white = Pocket("White");
		Assert.Equal("onMenu", queen.coinStatus);
		Assert.Equal("onMenu", white.coinStatus);
		Assert.Equal(1, Play.Game.action);
		Assert.Equal(Play.YourTurn, Play.Instruction);
	}

	// Puts the queen (or not) and every white coin over the holes and shoots: the game ends.
	static void PocketAllWhites(bool withQueen)
	{
		Play.PlayerTurn();
		float[] holes = { -200, 200 };
		int n = 0;
		foreach (CoinInfo c in Play.Game.coin)
			if (c.type == "White" || (withQueen && c.type == "Queen"))
				Play.Place(c, holes[n++ % 2], 200);
		Play.ShootUp(40);
		Play.Settle();
	}

	[Fact]
	public void TheGameEndsWithAWinnerAndItsPoints()
	{
		PocketAllWhites(true);	// queen covered, no black pocketed: 9 + 3
		Assert.Equal(-1, Play.Game.action);
		Assert.True(Play.Shown("ResultPage"));
		Assert.Equal("Congrats you scored 12 points.", ResultUI.instance.ResultText.Text);
		Assert.Equal(new Vector3(0, 2, 125), GameObject.Find("YouWin").transform.position);
		Assert.False(CONTROLLER.isInGame);

		// PocketAllWhites starts again through PlayerTurn, whose Reset restores the statics, so
		// this is a fresh game.
		PocketAllWhites(false);	// the last white before the queen: the opponent wins 3
		Assert.Equal("The opponent scored 3 points.\nBetter luck next time.", ResultUI.instance.ResultText.Text);
		Assert.Equal(new Vector3(0, 2, 125), GameObject.Find("YouLose").transform.position);
		Assert.Equal(CONTROLLER.HIDEPOS, GameObject.Find("YouWin").transform.position);

		// A first argument of 1 gives the player's text and 3 gives the opponent's; a score of 1
		// uses the singular "point".
		ResultUI.instance.DisplayResultText(1, 1);
		Assert.Equal("Congrats you scored 1 point.", ResultUI.instance.ResultText.Text);
		ResultUI.instance.DisplayResultText(3, 1);
		Assert.Equal("The opponent scored 1 point.\nBetter luck next time.", ResultUI.instance.ResultText.Text);
	}

	[Fact]
	public void TheResultPagePlaysAgainOrReturnsToTheEZMainMenu()
	{
		PocketAllWhites(true);
		Host.Click(140, 300);	// play again
		Assert.False(Play.Shown("ResultPage"));
		Assert.True(CONTROLLER.isInGame);
		// Play again restarts at once: action 100 with every coin back on the board.
		Assert.Equal(100, Play.Game.action);
		Assert.All(Play.Game.coin, c => Assert.Equal("onBoard", c.coinStatus));

		PocketAllWhites(true);
		Host.Click(340, 300);	// main menu, over the EZ main menu's About button
		Assert.False(Play.Shown("ResultPage"));
		Assert.True(Play.Shown("MainMenuEZ"));
		Assert.False(Play.Shown("AboutEZ"));
		Assert.False(Scene.GameCamera.gameObject.active);
		Assert.False(CONTROLLER.isInGame);
		Assert.Equal(-1, Play.Game.action);
		// After the short wait, a click on New Game at (240, 500), as in Play.NewGame, starts a
		// game again.
		Host.Wait(0.3f);
		Host.Click(240, 500);
		Assert.Equal(100, Play.Game.action);
	}

	[Fact]
	public void AWholeSeededGameAgainstTheComputerReachesTheResultPage()
	{
		Play.NewGame(Play.PlayerWinsToss);
		// A separate System.Random seeded 1 chooses the player's shots, so the whole game repeats
		// from run to run.
		System.Random player = new System.Random(1);
		// The 50000-frame cap stops the loop if no result page ever appears.
		for (int frames = 0; !Play.Shown("ResultPage") && frames < 50000; frames++)
		{
			if (Play.Game.action == 0)
				Host.Drag(new Vector2(340, 400), new Vector2(240, 500));
			Host.Wait(Engine.FrameTime);
			if (Play.Game.action == 1)	// still, a frame after: the player's turn
			{
				Vector2 striker = Play.StrikerOnScreen;
				// Next excludes its upper bound, so each drag pulls the striker 100 to 159 down
				// and -80 to 79 sideways.
				Host.Drag(striker, new Vector2(striker.x + player.Next(-80, 80), striker.y - 100 - player.Next(0, 60)));
			}
		}
		Assert.True(Play.Shown("ResultPage"));
		// The regex accepts both the singular and the plural form of "point".
		Assert.Matches(new Regex("^(Congrats you scored|The opponent scored) [0-9]+ points?\\."), ResultUI.instance.ResultText.Text);
	}
}
