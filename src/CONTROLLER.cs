using UnityEngine;

public class CONTROLLER
{
	public static Vector3 SHOWPOS = new Vector3(0, 0, 0);		// where a screen is put to show it
	public static Vector3 HIDEPOS = new Vector3(3000, 3000, 3000);	// where a screen is put to hide it

	public static float DefaultWidth = 480f;
	public static float DefaultHeight = 800f;
	public static float WidthRatio = 1;
	public static float HeightRatio = 1;
	public static float MinScaleRatio = 1;
	public static float MaxScaleRatio = 1;

	public static bool soundOn = true;
	public static bool guideLineOn = true;
	public static bool isInGame = false;
	public static bool isPaused = false;
	public static bool adRecieved = false;
	public static bool inGameBackButtonPressed = false;
	public static bool pausedAtGameMode = false;

	public static string gameMode;
	public static int levelChanged;

	public static HelpInfo[] HelpText;
}
