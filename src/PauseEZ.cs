/*
 * Pause panel wired like the main menu: each button's Data is its index, and MenuSelected reads
 * it. Indexes 0 to 3 start a new game or open options, help or about, and a button with index 4
 * resumes play. ShowPauseMenu turns Escape on after 0.25 seconds, and Escape then quits the
 * application. HidePauseMenu clears that flag as it hides the panel.
 */
using UnityEngine;

public class PauseEZ : MonoBehaviour
{
	public static PauseEZ instance;
	bool PauseControlIsActive = false;
	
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
		if (PauseControlIsActive == true)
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
			// Unlike the main menu, these branches rely on HidePauseMenu to turn off Escape
			// handling.
			GameController.instance.ResetTheGame();
			GameController.instance.GameCam.gameObject.active = true;
			CONTROLLER.isInGame = true;
			HidePauseMenu();
			TurnOffCams();
			
		}
		else if (index == 1)
		{
			Debug.Log("Options Btn");
			HidePauseMenu();
			OptionsEZ.instance.ShowOptions();
		}
		else if (index == 2)
		{
			Debug.Log("Help Btn");
			HidePauseMenu();
			HelpEZ.instance.ShowHelpMenu();
		}
		else if (index == 3)
		{
			Debug.Log("About Btn");
			HidePauseMenu();
			AboutEZ.instance.ShowAboutMenu();
		}
		else if (index == 4)
		{
			HidePauseMenu();
			callTheGameBack();
		}
	}
	
	public void ShowPauseMenu()
	{
		transform.localPosition = CONTROLLER.SHOWPOS;
		// The delay stops the Escape press that returned here from a submenu from also quitting in
		// this frame's Update.
		Invoke("ActivatePauseControls",0.25f);
	}
	
	public void HidePauseMenu()
	{
		transform.localPosition = CONTROLLER.HIDEPOS;
		PauseControlIsActive = false;
	}
	
	public void TurnOffCams()
	{
		UICam.gameObject.active = false;
	}
	
	void callTheGameBack()
	{
		CONTROLLER.isInGame = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The action saved in preAction becomes the current one again, so play continues from that
		// state.
		GameController.instance.action = GameController.instance.preAction;
		GameController.instance.GameCam.gameObject.active = true;
	}
	void ActivatePauseControls()
	{
		PauseControlIsActive = true;
		
	}

	public void RePosForAds(bool adRecieved)
	{
		if(adRecieved)
		{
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
