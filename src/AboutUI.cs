/*
 * Drives an about screen that is shown and hidden by moving its root between CONTROLLER.SHOWPOS
 * and CONTROLLER.HIDEPOS. Start stores the singleton and rescales the art once. Escape is read
 * only while the screen is shown; it returns to the pause menu when CONTROLLER.isPaused is set and
 * to the main menu otherwise.
 */
using UnityEngine;

public class AboutUI : MonoBehaviour 
{
	public static AboutUI instance;
	
	public Transform BG;
	public Transform Logo;
	public Transform NWLogo;
	public Transform title;
	
	/// <summary>
	/// Set by ShowAbout and cleared by HideAbout, and Update polls Escape only while it is true.
	/// </summary>
	private bool ActivateAboutControls;
	
	public void Start () 
	{
		instance = this;
		
		ResizeTheAssets();
	}
	
	private void ResizeTheAssets()
	{
		// The background uses MaxScaleRatio, while the logos and title use MinScaleRatio. Their
		// positions are scaled by the same ratio so the layout stays proportional, and z is forced
		// to -1. Values are multiplied in place, so running this twice would compound the scale.
		BG.transform.localScale = BG.transform.localScale * CONTROLLER.MaxScaleRatio;
		
		Logo.transform.localScale = Logo.transform.localScale * CONTROLLER.MinScaleRatio;
		Logo.transform.localPosition = new Vector3(Logo.transform.localPosition.x*CONTROLLER.MinScaleRatio , Logo.transform.localPosition.y*CONTROLLER.MinScaleRatio, -1);
		
		NWLogo.transform.localScale = NWLogo.transform.localScale * CONTROLLER.MinScaleRatio;
		NWLogo.transform.localPosition = new Vector3(NWLogo.transform.localPosition.x*CONTROLLER.MinScaleRatio , NWLogo.transform.localPosition.y*CONTROLLER.MinScaleRatio, -1);
		
		title.transform.localScale = title.transform.localScale * CONTROLLER.MinScaleRatio;
		title.transform.localPosition = new Vector3(title.transform.localPosition.x*CONTROLLER.MinScaleRatio , title.transform.localPosition.y*CONTROLLER.MinScaleRatio, -1);
	}
	
	public void Update () 
	{
		if(ActivateAboutControls)
		{
			CheckHWInput();
		}
	}
	
	void CheckHWInput()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Hides first, so this screen stops reading Escape before the other menu takes over.
			HideAbout();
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
	
	public void ShowAbout()
	{
		ActivateAboutControls = true;
		transform.position = CONTROLLER.SHOWPOS;
	}
	
	public void HideAbout()
	{
		ActivateAboutControls = false;
		transform.position = CONTROLLER.HIDEPOS;
	}
}
