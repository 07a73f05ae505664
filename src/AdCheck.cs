/*
 * Passes CONTROLLER.adRecieved to RePosForAds on five screen singletons, which must all exist
 * before CheckForAds runs.
 */
using UnityEngine;

public class AdCheck : MonoBehaviour {

	
	void Start () 
	{
	}
	
	public void CheckForAds()
	{
		if(CONTROLLER.adRecieved == true)
		{
			AboutEZ.instance.RePosForAds(true);
			OptionsEZ.instance.RePosForAds(true);
			MainMenuEZ.instance.RePosForAds(true);
			PauseEZ.instance.RePosForAds(true);
			HelpEZ.instance.RePosForAds(true);
		}
		else
		{
			AboutEZ.instance.RePosForAds(false);
			OptionsEZ.instance.RePosForAds(false);
			MainMenuEZ.instance.RePosForAds(false);
			PauseEZ.instance.RePosForAds(false);
			HelpEZ.instance.RePosForAds(false);
		}
	}
	
}
