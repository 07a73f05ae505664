// The host's part: runs the frames of the engine stand-in and turns the typed commands into input, and prints what
// a player would see (show).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Frames per leg of a Drag, and the steps of a Swipe, which touches MoveFrames + 1 frames
	/// starting on its start point.
	/// </summary>
	const int MoveFrames = 25;	// about half a second

	// Runs one typed command; returns an error text, or null.
	public static string Run(string line)
	{
		// Splits on spaces and tabs, dropping empty pieces; words[0] is the command, and its
		// arguments go into n one slot lower.
		string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[words.Length - 1];
		// Arguments of key are names, so they are not parsed and their slot stays 0; for any other
		// command the first word that is not a number ends the run with an error.
		for (int i = 1; i < words.Length; i++)
			if (words[0] != "key" && !float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]))
				return "not a number: " + words[i];
		KeyCode key;
		// The case is the command plus its argument count, so "click 100 200" gives "click/2"; a
		// known command with the wrong count falls to default.
		switch (words[0] + "/" + n.Length)
		{
			case "wait/1": Wait(n[0]); break;
			case "key/1":
				// The name must match a KeyCode member, so "key Escape" gives KeyCode.Escape.
				if (!Enum.TryParse(words[1], out key))
					return "unknown key: " + words[1];
				Key(key);
				break;
			case "click/2": Click(n[0], n[1]); break;
			case "drag/4": Drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3])); break;
			case "touch/2": Touch(n[0], n[1]); break;
			case "swipe/4": Swipe(n[0], n[1], n[2], n[3]); break;
			case "suspend/0": Suspend(); break;
			case "show/0": Console.Write(Show()); break;
			default: return "unknown command: " + line + " (wait S, key NAME, click X Y, drag X1 Y1 X2 Y2, touch X Y, swipe X1 Y1 X2 Y2, suspend, show)";
		}
		return null;
	}

	/// <summary>
	/// Once the game has asked to quit, no further frame runs, so later commands still set input
	/// but advance nothing.
	/// </summary>
	static void Frame()
	{
		if (!Engine.quitRequested)
			Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		// The frame count is the seconds over Engine.FrameTime, rounded to the nearest whole; a
		// zero or negative result runs no frame.
		for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--)
			Frame();
	}

	public static void Key(KeyCode key)
	{
		// The key is held for one frame and released in the next, so it goes down in the first
		// frame and up in the second, the changes GetKeyDown and GetKeyUp compare.
		Input.SetKey(key, true);
		Frame();
		Input.SetKey(key, false);
		Frame();
	}

	public static void Click(float x, float y)
	{
		// With one point, Drag gives a press frame and a release frame on the same spot, because
		// the move loop has no leg to run.
		Drag(new Vector2(x, y));
	}

	// Presses at the first point, moves through the others, about half a second each, and releases at the last.
	public static void Drag(params Vector2[] points)
	{
		Input.SetMouse(points[0], true);
		Frame();
		for (int p = 1; p < points.Length; p++)
		{
			// i starts at 1, so each leg's first frame is already past the previous point and its
			// last lands exactly on points[p]; two points take 1 + 25 + 1 frames.
			for (int i = 1; i <= MoveFrames; i++)
			{
				Input.SetMouse(Lerp(points[p - 1], points[p], i / (float)MoveFrames), true);
				Frame();
			}
		}
		Input.SetMouse(points[points.Length - 1], false);
		Frame();
	}

	public static void Touch(float x, float y)
	{
		Input.SetTouches(new Vector2(x, y));
		Frame();
		// An empty set means no finger is down, so the touch lasts one frame.
		Input.SetTouches();
		Frame();
	}

	public static void Swipe(float x1, float y1, float x2, float y2)
	{
		// i starts at 0, so the first frame touches the start point itself, giving 26 touched
		// frames and then one with no touch.
		for (int i = 0; i <= MoveFrames; i++)
		{
			Input.SetTouches(Lerp(new Vector2(x1, y1), new Vector2(x2, y2), i / (float)MoveFrames));
			Frame();
		}
		Input.SetTouches();
		Frame();
	}

	// A frame, at the end of which the app is sent to the background.
	public static void Suspend()
	{
		Frame();
		Engine.Suspend();
	}

	static Vector2 Lerp(Vector2 a, Vector2 b, float t)
	{
		return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
	}

	/// <summary>
	/// Texture y offsets of the instruction strip, mapped to names; a lookup needs an exact float
	/// match.
	/// </summary>
	static readonly Dictionary<float, string> instructions = new Dictionary<float, string> {
		{ 0.7f, "YourTurn" }, { 0.58f, "YouWonTheToss" }, { 0.86f, "MobileTurn" }, { 0.44f, "MobileWonTheToss" },
		{ 0.28f, "CoverTheQueen" }, { 0.15f, "Wait" }, { 0.02f, "Foul" } };

	// What a player would see: the screens shown with their buttons' screen points and their texts, the cameras on,
	// and the board while the game camera is on.
	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		foreach (Scene.Page page in Scene.Pages)
		{
			// Only screens whose root sits exactly at SHOWPOS are reported.
			if (page.root.position != CONTROLLER.SHOWPOS)
				continue;
			s.AppendLine("screen " + page.name);
			foreach (Transform button in page.buttons)
			{
				// A button slot that has been moved to HIDEPOS is left out.
				if (button.localPosition == CONTROLLER.HIDEPOS)
					continue;
				// Pixels come from the page's own camera: GameCam for the result page and UICamera
				// for the menus.
				Vector3 p = page.camera.WorldToScreenPoint(button.position);
				s.AppendLine(Format("  button {0} at {1:0} {2:0}", button.name, p.x, p.y));
			}
			// The walk covers the root and every descendant; anything whose world x is at or
			// beyond HIDEPOS.x counts as parked and prints nothing.
			foreach (Transform t in page.root.gameObject.GetComponentsInChildren<Transform>())
			{
				if (t.position.x >= CONTROLLER.HIDEPOS.x)	// parked
					continue;
				SpriteText text = t.gameObject.GetComponent<SpriteText>();
				if (text != null)
					s.AppendLine("  text: " + text.Text);
				if (t.name == "YouWin" || t.name == "YouLose")
					s.AppendLine("  picture: " + t.name);
				if (t.name == "HelpTxt")
					s.AppendLine(Format("  help text at y {0:0.0}", t.localPosition.y));
			}
		}
		List<string> cameras = new List<string>();
		// allCameras lists only the cameras on active objects.
		foreach (Camera cam in Camera.allCameras)
			cameras.Add(cam.name);
		s.AppendLine("cameras on: " + string.Join(", ", cameras));
		if (Scene.GameCamera.gameObject.active)
			ShowBoard(s);
		return s.ToString();
	}

	static void ShowBoard(StringBuilder s)
	{
		GameController game = GameController.instance;
		GameObject instruction = GameObject.Find("Instructions");
		GameObject arrow = GameObject.Find("DirectionArrow");
		string said = "none";
		// An instruction moved out to z 3000 or beyond counts as hidden, so said stays "none".
		if (instruction.transform.position.z < 3000)
		{
			float offset = instruction.renderer.material.mainTextureOffset.y;
			// An offset missing from the table leaves said null, so the text then holds only the
			// offset part.
			instructions.TryGetValue(offset, out said);
			said += Format(" (texture offset {0})", offset);
		}
		// A white indicator left of centre (Scene places it at x -165) is read as the player
		// having White; Find sees only active objects, so an inactive arrow also reads as off.
		s.AppendLine(Format("game: action {0}, you play {1}, instruction {2}, guide arrow {3}", game.action,
			GameObject.Find("_WhiteCoinIndicator").transform.position.x < 0 ? "White" : "Black", said,
			arrow == null ? "off" : Format("on (length {0:0.0})", arrow.transform.localScale.z)));
		// One line for each coin: its type, its status, and its board x and z.
		foreach (CoinInfo c in game.coin)
			s.AppendLine(Format("  {0} {1} at {2:0.0} {3:0.0}", c.type, c.coinStatus, c.clip.transform.position.x, c.clip.transform.position.z));
	}

	static string Format(string format, params object[] args)
	{
		// Invariant culture keeps the decimal point a dot whatever the machine's locale.
		return string.Format(CultureInfo.InvariantCulture, format, args);
	}
}
