// Test helpers: a fresh scene as the example builds it, with fresh statics and a seeded Random, driven as the
// example's host drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public const int PlayerWinsToss = 1, ComputerWinsToss = 0;	// seeds
	public const float YourTurn = 0.7f, MobileTurn = 0.86f, CoverTheQueen = 0.28f, Foul = 0.02f;	// instruction offsets

	// The game's static fields as they were before any scene ran.
	static readonly Dictionary<FieldInfo, object> initial = Snapshot();

	static Dictionary<FieldInfo, object> Snapshot()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(GameController).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly)
					values[f] = Copy(f.GetValue(null));
		return values;
	}

	static object Copy(object value)
	{
		return value is ICloneable ? ((ICloneable)value).Clone() : value;
	}

	public static void Reset(int seed = 1)
	{
		foreach (KeyValuePair<FieldInfo, object> field in initial)
			field.Key.SetValue(null, Copy(field.Value));
		Engine.Reset();
		UnityEngine.Random.seed = seed;
	}

	public static void Start(bool touch = false, int seed = 1)
	{
		Reset(seed);
		Scene.Build(touch);
	}

	// Whether the screen of that name (as show prints it) is shown.
	public static bool Shown(string page)
	{
		return Scene.Pages.Find(p => p.name == page).root.position == CONTROLLER.SHOWPOS;
	}

	// A click on an EZ button, a tap on a touch one.
	public static void Press(bool touch, float x, float y)
	{
		if (touch)
			Host.Touch(x, y);
		else
			Host.Click(x, y);
	}

	public static GameController Game
	{
		get { return GameController.instance; }
	}

	// The EZ start, then New Game: the computer turns the coins.
	public static void NewGame(int seed)
	{
		Start(false, seed);
		Host.Wait(2.5f);
		Host.Click(240, 500);
		Host.Wait(1.5f);
	}

	// A new game the player won the toss of, the coins turned by a drag: the player's turn.
	public static void PlayerTurn()
	{
		NewGame(PlayerWinsToss);
		Host.Drag(new Vector2(340, 400), new Vector2(240, 500));
	}

	public static CoinInfo Coin(string type)
	{
		foreach (CoinInfo c in Game.coin)
			if (c.type == type && c.coinStatus == "onBoard")
				return c;
		return null;
	}

	public static void Place(CoinInfo c, float x, float z)
	{
		c.coinStatus = "onBoard";
		c.vx = c.vy = 0;
		c.p0 = c.p1 = new Vector2(x, z);
		c.clip.transform.position = new Vector3(x, 0, z);
	}

	public static Vector2 StrikerOnScreen
	{
		get
		{
			Vector3 p = Coin("Striker").clip.transform.position;
			return new Vector2(p.x + 240, p.z + 400);
		}
	}

	// Places the striker at the left end of the baseline (-130, -160).
	public static void ToLeftEnd()
	{
		Host.Drag(StrikerOnScreen, new Vector2(40, 240), new Vector2(40, 240));
	}

	// From the left end, a straight shot up the side of the board: it meets no coin of the starting position.
	public static void ShootUp(float pull)
	{
		ToLeftEnd();
		Host.Drag(new Vector2(110, 240), new Vector2(110, 240 - pull));
	}

	// Until the shot's coins stop and the turn is settled, and a moment more for the player to see it.
	public static void Settle()
	{
		for (int i = 0; i < 1500 && Game.action == 2; i++)
			Host.Wait(Engine.FrameTime);
		Host.Wait(0.1f);
	}

	public static float Instruction
	{
		get { return GameObject.Find("Instructions").renderer.material.mainTextureOffset.y; }
	}

	public static float Distance(CoinInfo c, float x, float z)
	{
		Vector3 p = c.clip.transform.position;
		return Mathf.Sqrt((p.x - x) * (p.x - x) + (p.z - z) * (p.z - z));
	}

	// What the program prints while the action runs.
	public static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}
