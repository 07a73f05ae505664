/*
 * Runs the game mode picker. It has three tappable buttons, each drawn as a pair of sprites:
 * Buttons[2i] is the normal sprite and Buttons[2i+1] the pressed one, and only one of each pair
 * sits at its stored position at a time. Start rescales the art, then builds hit boxes from the
 * rescaled normal sprites, then resets every pair to normal, so that order matters. While the
 * screen is shown, Update hit-tests the last touch; releasing on a button sets CONTROLLER.gameMode
 * and either starts the game or, when paused, only raises CONTROLLER flags. Back returns to the
 * pause or main menu.
 */
using UnityEngine;

public class GameModeUI : MonoBehaviour 
{
	public static GameModeUI instance;
	public Camera RenderingCamera;
	
	public Transform BG;
	public Transform Logo;
	/// <summary>
	/// Six sprites forming three normal/pressed pairs.
	/// </summary>
	public Transform[] Buttons = new Transform[6];
	
	/// <summary>
	/// Rescaled normal-sprite positions; a pressed sprite is moved here while its button is held.
	/// </summary>
	private Vector3[] OriginalPos = new Vector3[3];
	private Vector2[] MinTouch = new Vector2[3];
	private Vector2[] MaxTouch = new Vector2[3];
	private Vector2 touchScale;
	private Vector3 touchCord = CONTROLLER.HIDEPOS;
	
	private bool ActivateGameModeControls;
	
	private Vector3 mouseCord;
	public GameObject MenuHolder;
	public Camera Camera2;

	
	public void Start () 
	{
		instance = this;
		
		ResizeTheAssets();
		ResizeTheTouchArea();
		SetTheToggleBtns();
	}
	
	private void ResizeTheAssets()
	{
		for(int i =0; i<Buttons.Length;i++)
		{
			Buttons[i].transform.localScale = Buttons[i].transform.localScale * CONTROLLER.MinScaleRatio;
			Buttons[i].transform.localPosition = new Vector3(Buttons[i].transform.localPosition.x*CONTROLLER.MinScaleRatio , Buttons[i].transform.localPosition.y*CONTROLLER.MinScaleRatio, -1);
		}
		
		for (int i=0; i<3; i++)
		{
			// Captured after the scaling loop, so these are the rescaled positions;
			// ResizeTheTouchArea reads the same values.
			OriginalPos[i] = Buttons[i*2].transform.localPosition;
		}
		
		BG.transform.localScale = BG.transform.localScale * CONTROLLER.MinScaleRatio;
		Logo.transform.localScale = Logo.transform.localScale * CONTROLLER.MinScaleRatio;
		Logo.transform.localPosition = new Vector3(Logo.transform.localPosition.x*CONTROLLER.MinScaleRatio , Logo.transform.localPosition.y*CONTROLLER.MinScaleRatio, -1);
	}
	
	private void ResizeTheTouchArea()
	{
		// Each hit box is 329 by 57 units times MinScaleRatio, centred on the normal sprite.
		// MinTouch is the top-left corner and MaxTouch the bottom-right, which is why the test
		// below checks y below Min and above Max. Example: ratio 1 and a button at (0, 100) give
		// Min (-164.5, 128.5) and Max (164.5, 71.5).
		touchScale = new Vector2(329*CONTROLLER.MinScaleRatio, 57*CONTROLLER.MinScaleRatio);
		for (int i=0;i<3;i++)
		{
			MinTouch[i] = new Vector2(Buttons[i*2].transform.localPosition.x - touchScale.x/2, Buttons[i*2].transform.localPosition.y + touchScale.y/2);
			MaxTouch[i] = new Vector2(Buttons[i*2].transform.localPosition.x + touchScale.x/2, Buttons[i*2].transform.localPosition.y - touchScale.y/2);
		}
	}
	
	private void SetTheToggleBtns()
	{
		for (int i=0; i<3; i++)
		{
			Buttons[i*2].transform.localPosition = this.OriginalPos[i];
			// (i+1)*2-1 equals 2i+1, the pressed sprite of pair i.
			Buttons[(i+1)*2 -1].transform.localPosition = CONTROLLER.HIDEPOS;
		}
	}
	
	public void Update () 
	{
		if(ActivateGameModeControls)
		{
			CheckTouchInput();
	       	CheckHWInput();
		}
	}
	
	private void CheckTouchInput()
	{
		// Only the last touch in the list is kept. touchCord keeps its value once fingers lift, so
		// the release check below still sees where the finger left.
		foreach (Touch touch in Input.touches) 
		{ 
			touchCord =  RenderingCamera.ScreenToWorldPoint(touch.position); 
		} 
		
		for (int i = 0; i<3;i++)
		{
			if(touchCord.x > MinTouch[i].x && touchCord.y < MinTouch[i].y && touchCord.x < MaxTouch[i].x && touchCord.y > MaxTouch[i].y)
			{
				// ANIMATE TOP BUTTON IN
				Buttons[i*2].transform.localPosition = CONTROLLER.HIDEPOS;
				Buttons[(i+1) * 2 -1].transform.localPosition = OriginalPos[i];
				
				// A button fires on release: when no finger is down but the stored point is still
				// inside the box, the pair is restored, the mode is chosen, and touchCord is reset
				// to HIDEPOS.
				if (Input.touchCount == 0) 
				{
					Buttons[i*2].transform.localPosition = OriginalPos[i];
					Buttons[(i+1) * 2 -1].transform.localPosition = CONTROLLER.HIDEPOS;
					JumpToGame(i);
					touchCord = CONTROLLER.HIDEPOS;
				}
			}
			else
			{
				Buttons[i*2].transform.localPosition = OriginalPos[i];
				Buttons[(i+1) * 2 -1].transform.localPosition = CONTROLLER.HIDEPOS;
			}
		}
	}
	
	private void CheckHWInput()
	{
		if (Input.GetButtonUp("Back"))
		{
			HideGameMode();
			
			if(CONTROLLER.isPaused == false)
			{
				MainMenuUI.instance.ShowMainMenu();
			}
			else
			{
				PauseUI.instance.ShowPauseMenu();
			}
		}
	}
	
	private void JumpToGame(int page)
	{
		// Page index matches the button pair, so pair 0 picks quickMatch, pair 1 classic and pair
		// 2 championship.
		switch(page)
		{
		case 0:
			CONTROLLER.gameMode="quickMatch";
			checkTheScenario();
			Debug.Log("QUICK MATCH");
			break;
			
		case 1:
			CONTROLLER.gameMode="classic";
			checkTheScenario();
			Debug.Log("CLASSIC");
			break;
			
		case 2:
			CONTROLLER.gameMode="championship";
			checkTheScenario();
			Debug.Log("CHAMPIONSHIP");
			break;
		}
	}
	
	private void checkTheScenario()
	{
		CONTROLLER.isInGame = true;
		// When not paused, the menu cameras are switched off and the game is reset. When paused,
		// no game starts here and only the CONTROLLER flags are set.
		if(CONTROLLER.isPaused == false)
		{
			hideTheMenu();
		}
		else
		{
			CONTROLLER.inGameBackButtonPressed = true;
			CONTROLLER.pausedAtGameMode = true;
		}
	}
	
	public void hideTheMenu()
	{
		RenderingCamera.gameObject.active = false;
		Camera2.gameObject.active = false;
		callTheGame();
	}
	
	public void callTheGame()
	{
		// Input is switched off before the reset so this screen stops reading touches;
		// HideGameMode then moves the screen away.
		ActivateGameModeControls = false;
		GameController.instance.ResetTheGame();
		GameController.instance.GameCam.gameObject.active = true;
		HideGameMode();
	}
	
	public void ShowGameMode()
	{
		ActivateGameModeControls = true;
		transform.position = CONTROLLER.SHOWPOS;
	}
	
	public void HideGameMode()
	{
		ActivateGameModeControls = false;
		transform.position = CONTROLLER.HIDEPOS;
	}
}
