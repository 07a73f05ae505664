// Stand-in for the Unity engine's Input: keys, the mouse and touches, set by the host frame by frame.
// "Back" is the device back key, KeyCode.Escape.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
	}

	public struct Touch
	{
		Vector2 touchPosition;

		public Touch(Vector2 position)
		{
			touchPosition = position;
		}

		public Vector2 position
		{
			get { return touchPosition; }
		}
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		static bool mouseHeld, mouseHeldBefore;
		static Vector3 mouse;
		static Touch[] current = new Touch[0];

		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		public static Touch[] touches
		{
			get { return current; }
		}

		public static int touchCount
		{
			get { return current.Length; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !heldBefore.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !held.Contains(key) && heldBefore.Contains(key);
		}

		/// <summary>
		/// Any other name gives false here, while Unity reports an undefined button name as an
		/// error.
		/// </summary>
		public static bool GetButtonUp(string buttonName)
		{
			return buttonName == "Back" && GetKeyUp(KeyCode.Escape);
		}

		/// <summary>
		/// Only button 0 is tracked in this stub; Unity also reports buttons 1 and 2, which here
		/// always give false.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouseHeld && mouseHeldBefore;
		}

		internal static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseHeld && !mouseHeldBefore;
		}

		// For the host: the state of the coming frame.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				held.Add(key);
			else
				held.Remove(key);
		}

		public static void SetMouse(Vector2 position, bool down)
		{
			mouse = position;
			mouseHeld = down;
		}

		public static void SetTouches(params Vector2[] positions)
		{
			current = new Touch[positions.Length];
			for (int i = 0; i < positions.Length; i++)
				current[i] = new Touch(positions[i]);
		}

		internal static void EndFrame()
		{
			heldBefore = new HashSet<KeyCode>(held);
			mouseHeldBefore = mouseHeld;
		}

		internal static void Reset()
		{
			held.Clear();
			heldBefore.Clear();
			mouseHeld = mouseHeldBefore = false;
			mouse = new Vector3(0, 0, 0);
			current = new Touch[0];
		}
	}
}
