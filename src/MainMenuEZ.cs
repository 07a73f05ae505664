/*
 * Main menu panel whose buttons start a new game or open the options, help or about panel. Each
 * button's Data holds its array index, which MenuSelected reads to pick the action. Every choice
 * first clears Escape handling and hides the panel. ShowMainMenu turns controls back on after 0.25
 * seconds, and while they are on, Escape quits the application.
 */
using UnityEngine;

public class MainMenuEZ : MonoBehaviour
{
	public static MainMenuEZ instance;
	bool MenuControlIsActive = false;

	public Camera UICam;

	public GameObject BG;
	public GameObject CarromLogo;

	public UIButton[] MenuBtns = new UIButton[4]; // 0 = new game, 1 = options, 2 = help, 3 = ABout
	public GameObject ButtonParent;
	void Start()
	{
		BG.transform.localScale = BG.transform.localScale * 1.5f;
		instance = this;
		AddEventListener();
	}

	void Update()
	{
		if (MenuControlIsActive == true)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
		}
	}

	void AddEventListener()
	{
		for (int i = 0; i < MenuBtns.Length; i++)
		{
			// Data is the array index, so the order of MenuBtns in the inspector decides which
			// action each button runs.
			MenuBtns[i].Data = i;

			//Add Delegate
			MenuBtns[i].SetValueChangedDelegate(MenuSelected);
		}
	}

	void MenuSelected(IUIObject Control)
	{
		var temp = Control as UIButton;
		int index = (int)temp.Data;
		if (index == 0)
		{
			Debug.Log ("NEW GAME PRESSED");
			DisableControls();
			GameController.instance.ResetTheGame();
			GameController.instance.GameCam.gameObject.active = true;
			CONTROLLER.isInGame = true;
			HideMainMenu();
			TurnOffCams();

		}
		else if (index == 1)
		{
			Debug.Log("Options Btn");
			DisableControls();
			HideMainMenu();
			OptionsEZ.instance.ShowOptions();
		}
		else if (index == 2)
		{
			Debug.Log("Help Btn");
			DisableControls();
			HideMainMenu();
			HelpEZ.instance.ShowHelpMenu();
		}
		else if (index == 3)
		{
			Debug.Log("About Btn");
			DisableControls();
			HideMainMenu();
			AboutEZ.instance.ShowAboutMenu();
		}
	}

	public void ShowMainMenu()
	{
		transform.localPosition = CONTROLLER.SHOWPOS;
		// The delay stops the Escape press that returned here from a submenu from also reaching
		// this panel's Update in the same frame and quitting.
		Invoke("ActivateMenuControls",0.25f);
	}

	public void HideMainMenu()
	{
		transform.localPosition = CONTROLLER.HIDEPOS;
	}

	public void TurnOffCams()
	{
		UICam.gameObject.active = false;
	}

	void ActivateMenuControls()
	{
		MenuControlIsActive = true;
		
	}

	void DisableControls()
	{
		MenuControlIsActive = false;
	}

	public void RePosForAds(bool adRecieved)
	{
		if(adRecieved)
		{
			// With an ad, the logo and the button group sit 50 units lower.
			CarromLogo.transform.localPosition = new Vector3(0.0f, 220.0f, -0.01f);
			ButtonParent.transform.localPosition = new Vector3(0.0f, -50.0f, -0.01f);
		}
		else
		{
			CarromLogo.transform.localPosition = new Vector3(0.0f, 270.0f, -0.01f);
			ButtonParent.transform.localPosition = new Vector3(0.0f, 0.0f, -0.01f);
		}
	}

}
