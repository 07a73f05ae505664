/*
 * Runs the main menu with four tappable buttons, using the same normal/pressed sprite pairs as the
 * game mode screen. Buttons[2i] is the normal sprite and Buttons[2i+1] the pressed one, and they
 * swap while a touch is inside box i. Releasing inside a box either starts the game (button 0) or
 * opens options, help or about and hides this menu. Escape stops time and quits. ShowMainMenu
 * turns input on only after a 0.25 second Invoke delay.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour 
{
	public static MainMenuUI instance;
	public Camera RenderingCamera;
	
	public Transform BG;
	public Transform Logo;
	/// <summary>
	/// Eight sprites forming four normal/pressed pairs.
	/// </summary>
	public Transform[] Buttons = new Transform[8];
	
	private Vector3[] OriginalPos = new Vector3[4];
	private Vector2[] MinTouch = new Vector2[4];
	private Vector2[] MaxTouch = new Vector2[4];
	private Vector2 touchScale;
	private Vector3 touchCord = CONTROLLER.HIDEPOS;
	
	private bool ActivateMenuControls;
	
	private Vector3 mouseCord;
	
	public void Start () 
	{
		instance = this;
		// Starts hidden with controls off until ShowMainMenu is called.
		HideMainMenu();
		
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
		
		for (int i=0; i<4; i++)
		{
			OriginalPos[i] = Buttons[i*2].transform.localPosition;
		}
		
		BG.transform.localScale = BG.transform.localScale * CONTROLLER.MaxScaleRatio;
		// Unlike the other screens, the background position is rescaled too, with z set to 0 while
		// the buttons use -1.
		BG.transform.localPosition = new Vector3(BG.transform.localPosition.x*CONTROLLER.MinScaleRatio , BG.transform.localPosition.y*CONTROLLER.MinScaleRatio, 0);
		
		Logo.transform.localScale = Logo.transform.localScale * CONTROLLER.MinScaleRatio;
		Logo.transform.localPosition = new Vector3(Logo.transform.localPosition.x*CONTROLLER.MinScaleRatio , Logo.transform.localPosition.y*CONTROLLER.MinScaleRatio, -1);
	}
	
	private void ResizeTheTouchArea()
	{
		// Boxes are 235 by 57 units times MinScaleRatio, narrower than the 329-wide game mode
		// buttons; Min is top-left and Max bottom-right. Example: ratio 2 and a button at (0, 0)
		// give Min (-235, 57) and Max (235, -57).
		touchScale = new Vector2(235*CONTROLLER.MinScaleRatio, 57*CONTROLLER.MinScaleRatio);
		for (int i=0;i<4;i++)
		{
			MinTouch[i] = new Vector2(Buttons[i*2].transform.localPosition.x - touchScale.x/2, Buttons[i*2].transform.localPosition.y + touchScale.y/2);
			MaxTouch[i] = new Vector2(Buttons[i*2].transform.localPosition.x + touchScale.x/2, Buttons[i*2].transform.localPosition.y - touchScale.y/2);
		}
	}
	
	private void SetTheToggleBtns()
	{
		for (int i=0; i<4; i++)
		{
			Buttons[i*2].transform.localPosition = this.OriginalPos[i];
			Buttons[(i+1)*2 -1].transform.localPosition = CONTROLLER.HIDEPOS;
		}
	}
	
	public void Update () 
	{
		if(ActivateMenuControls)
		{
			CheckTouchInput();
	       	CheckHWInput();
		}
	}
	
	private void CheckTouchInput()
	{
		foreach (Touch touch in Input.touches) 
		{ 
			touchCord =  RenderingCamera.ScreenToWorldPoint(touch.position); 
		} 
		
		for (int i = 0; i<4;i++)
		{
			if(touchCord.x > MinTouch[i].x && touchCord.y < MinTouch[i].y && touchCord.x < MaxTouch[i].x && touchCord.y > MaxTouch[i].y)
			{
				// ANIMATE TOP BUTTON IN
				Buttons[i*2].transform.localPosition = CONTROLLER.HIDEPOS;
				Buttons[(i+1) * 2 -1].transform.localPosition = OriginalPos[i];
				
				// Fires on release: touchCord still holds the last touch, so lifting inside the
				// box selects that button. touchCord is then cleared to HIDEPOS.
				if (Input.touchCount == 0) 
				{
					Buttons[i*2].transform.localPosition = OriginalPos[i];
					Buttons[(i+1) * 2 -1].transform.localPosition = CONTROLLER.HIDEPOS;
					JumpToMenu(i);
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
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Time is stopped before Application.Quit. In the editor, Quit does nothing, so play
			// stays frozen there.
			Time.timeScale = 0;
			Application.Quit();
		}
	}
	
	private void JumpToMenu(int page)
	{
		switch(page)
		{
		case 0:
			checkTheScenario();
			break;
			
		case 1:
			OptionsUI.instance.ShowOptions();
			OptionsUI.instance.SetTheToggleBtns();
			HideMainMenu();
			break;
			
		case 2:
			HelpUI.instance.ShowHelp();
			HideMainMenu();
			break;
			
		case 3:
			AboutUI.instance.ShowAbout();
			HideMainMenu();
			break;
		}
	}
	
	private void checkTheScenario()
	{
		// Same flow as GameModeUI.checkTheScenario: when paused, only the flags are set and
		// nothing is hidden.
		CONTROLLER.isInGame = true;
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
		// Switches off GameModeUI's cameras as well, then reuses its callTheGame to reset and
		// start the game, so GameModeUI.instance must exist. The screen is kept awake during play.
		GameModeUI.instance.RenderingCamera.gameObject.active = false;
		GameModeUI.instance.Camera2.gameObject.active = false;
		
		GameModeUI.instance.callTheGame();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		HideMainMenu();
	}
	
	public void ShowMainMenu()
	{
		CONTROLLER.levelChanged = 1;
		// For 0.25 s after showing, input is ignored because ActivateMenuControls stays false
		// until ActivateControls runs. Calling HideMainMenu within that time does not cancel the
		// pending Invoke.
		this.Invoke("ActivateControls", 0.25f);
		transform.position = CONTROLLER.SHOWPOS;
	}
	
	private void ActivateControls()
	{
		ActivateMenuControls = true;
	}
	
	public void HideMainMenu()
	{
		transform.position = CONTROLLER.HIDEPOS;
		ActivateMenuControls = false;
	}
}
