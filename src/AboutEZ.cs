/*
 * Moves the About panel between CONTROLLER.SHOWPOS and CONTROLLER.HIDEPOS. ShowAboutMenu turns on
 * the Escape check that Update polls. Escape returns to the main menu, or to the pause menu when
 * CONTROLLER.isPaused is set, and then hides the panel. RePosForAds moves both logos and the title
 * 50 units lower when an ad is received.
 */
using UnityEngine;

public class AboutEZ : MonoBehaviour
{
	public static AboutEZ instance;
	public GameObject BG;
	public GameObject CarromLogo;
	public GameObject NWLogo;
	public GameObject Title;


	bool AboutControlIsActive = false;

	void Start()
	{
		BG.transform.localScale = BG.transform.localScale * 1.5f;
		instance = this;
	}

	void Update()
	{
		if (AboutControlIsActive == true)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if(!CONTROLLER.isPaused)
					MainMenuEZ.instance.ShowMainMenu();
				else
					PauseEZ.instance.ShowPauseMenu();
				// Controls are cleared before hiding, so Update ignores Escape until ShowAboutMenu
				// runs again.
				DisableControls();
				HideAboutMenu();
				
			}
		}
	}

	public void ShowAboutMenu()
	{
		transform.localPosition = CONTROLLER.SHOWPOS;
		AboutControlIsActive = true;
	}

	void HideAboutMenu()
	{
		transform.localPosition = CONTROLLER.HIDEPOS;
	}

	void DisableControls()
	{
		AboutControlIsActive = false;
	}

	public void RePosForAds(bool adRecieved)
	{
		if (adRecieved)
		{
			CarromLogo.transform.localPosition = new Vector3(0.0f, 98.0f, -0.01f);
			NWLogo.transform.localPosition = new Vector3(0.0f, -150.0f, -0.01f);
			Title.transform.localPosition = new Vector3(0.0f, 300.0f, -0.01f);
		}
		else
		{
			CarromLogo.transform.localPosition = new Vector3(0.0f, 148.0f, -0.01f);
			NWLogo.transform.localPosition = new Vector3(0.0f, -100.0f, -0.01f);
			Title.transform.localPosition = new Vector3(0.0f, 350.0f, -0.01f);
		}
	}
}
