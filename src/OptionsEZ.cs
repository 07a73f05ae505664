/*
 * Options panel with two on/off button pairs, one for sound and one for the guide line. Of each
 * pair, one button sits at its layout position and the other is parked at CONTROLLER.HIDEPOS.
 * Start records the layout positions, places the buttons to match CONTROLLER.soundOn and
 * guideLineOn, and then registers the click handler. A press flips the matching CONTROLLER flag
 * and swaps which button of the pair is visible.
 */
using UnityEngine;

public class OptionsEZ : MonoBehaviour
{
	public static OptionsEZ instance;
	public GameObject BG;
	public GameObject CarromLogo;
	public GameObject ButtonParent;
	public GameObject Title;
	bool OptionsControlIsActive = false;
	public UIButton[] MenuBtns = new UIButton[4]; // 0 = SoundON, 1 = SoundOFF, 2 = GuideLineON, 3 = GuideLineOFF
	/// <summary>
	/// Layout slots are taken from buttons 0 and 2. The partner of each pair is shown in the same
	/// slot when it takes over.
	/// </summary>
	Vector3[] OriginalPos = new Vector3[2]; // index 0 is for sound, 1 for guideLine

	void Start()
	{
		BG.transform.localScale = BG.transform.localScale * 1.5f;
		instance = this;
		// Must run before SetToggleBtns, which may move button 0 or 2 to HIDEPOS; otherwise that
		// hidden position would be recorded as the slot.
		SetOriginalPos();
		SetToggleBtns();
		AddEventListener();
	}

	void Update()
	{
		if (OptionsControlIsActive == true)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if(!CONTROLLER.isPaused)
					MainMenuEZ.instance.ShowMainMenu();
				else
					PauseEZ.instance.ShowPauseMenu();
				DisableControls();
				HideOptions();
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
		// Button 0, visible while sound is on, turns sound off and puts button 1 in its slot.
		// Buttons 2 and 3 work the same way for the guide line.
		if (index == 0){
			Debug.Log("Sound Off");
			CONTROLLER.soundOn = false;
			MenuBtns[0].transform.localPosition = CONTROLLER.HIDEPOS;
			MenuBtns[1].transform.localPosition = OriginalPos[0];		
		}
		else if (index == 1)
		{
			Debug.Log ("Sound On");
			CONTROLLER.soundOn = true;
			MenuBtns[0].transform.localPosition = OriginalPos[0];
			MenuBtns[1].transform.localPosition = CONTROLLER.HIDEPOS;
		}
		else if(index == 2){
			Debug.Log("guideLine Off");
			CONTROLLER.guideLineOn = false;
			MenuBtns[2].transform.localPosition = CONTROLLER.HIDEPOS;
			MenuBtns[3].transform.localPosition = OriginalPos[1];		
		}
		else if (index == 3){
			Debug.Log ("guideLine On");
			CONTROLLER.guideLineOn = true;
			MenuBtns[2].transform.localPosition = OriginalPos[1];
			MenuBtns[3].transform.localPosition = CONTROLLER.HIDEPOS;
		}
	}

	public void ShowOptions()
	{
		transform.localPosition = CONTROLLER.SHOWPOS;
		OptionsControlIsActive = true;
	}

	void HideOptions()
	{
		transform.localPosition = CONTROLLER.HIDEPOS;
	}

	void DisableControls()
	{
		OptionsControlIsActive = false;
	}

	void SetOriginalPos()
	{
		OriginalPos[0] = MenuBtns[0].transform.localPosition;
		OriginalPos[1] = MenuBtns[2].transform.localPosition;

	}

	void SetToggleBtns()
	{
		if(CONTROLLER.soundOn)
		{
			MenuBtns[0].transform.localPosition = OriginalPos[0];
			MenuBtns[1].transform.localPosition = CONTROLLER.HIDEPOS;
		}
		else
		{
			MenuBtns[0].transform.localPosition = CONTROLLER.HIDEPOS;
			MenuBtns[1].transform.localPosition = OriginalPos[0];
		}
		if(CONTROLLER.guideLineOn)
		{
			MenuBtns[2].transform.localPosition = OriginalPos[1];
			MenuBtns[3].transform.localPosition = CONTROLLER.HIDEPOS;
		}
		else
		{
			MenuBtns[2].transform.localPosition = CONTROLLER.HIDEPOS;
			MenuBtns[3].transform.localPosition = OriginalPos[1];		
		}
	}

	public void RePosForAds(bool adRecieved)
	{
		if(adRecieved)
		{
			// With an ad, the logo, button group and title all sit 50 units lower.
			CarromLogo.transform.localPosition = new Vector3(0.0f, 220.0f, -0.01f);
			ButtonParent.transform.localPosition = new Vector3(0.0f, -50.0f, -0.01f);
			Title.transform.localPosition = new Vector3(0.0f, 75.0f, -0.01f);
		}
		else
		{
			CarromLogo.transform.localPosition = new Vector3(0.0f, 270.0f, -0.01f);
			ButtonParent.transform.localPosition = new Vector3(0.0f, 0.0f, -0.01f);
			Title.transform.localPosition = new Vector3(0.0f, 125.0f, -0.01f);
		}
	}
}
