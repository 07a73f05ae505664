/*
 * Shows a splash panel at launch, loads the saved sound and guide-line settings into CONTROLLER in
 * Awake, scales the art in Start, then after two seconds hides itself and opens the main menu.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {
    public Transform BG;
    public Transform Logo;
    public void Awake() {
        transform.position = CONTROLLER.SHOWPOS;
		// Loaded in Awake, which Unity runs before any Start in the scene, so screens that read
		// these flags in Start see the saved values.
		GetPlayerPrefs();
    }
    public void Start() {
        ResizeTheAssets();
        Invoke("HideMenu", 2);
    }
    private void ResizeTheAssets() {
        BG.transform.localScale = BG.transform.localScale * CONTROLLER.MaxScaleRatio;
        Logo.transform.localScale = Logo.transform.localScale * CONTROLLER.MinScaleRatio;
        Logo.transform.localPosition = new Vector3(0, 0, -1);
    }
	private void GetPlayerPrefs() {
		// A missing key means on; a stored value other than 1 means off.
		if (PlayerPrefs.HasKey("SoundOn")) {
			int tempSoundOn = PlayerPrefs.GetInt("SoundOn");
			if (tempSoundOn == 1) {
				CONTROLLER.soundOn = true;
			}
			else {
				CONTROLLER.soundOn = false;
			}
		}
		else {
			CONTROLLER.soundOn = true;
		}
		if (PlayerPrefs.HasKey("GuideOn")) {
			int tempGuideOn = PlayerPrefs.GetInt("GuideOn");
			if (tempGuideOn == 1) {
				CONTROLLER.guideLineOn = true;
			}
			else {
				CONTROLLER.guideLineOn = false;
			}
		}
		else {
			CONTROLLER.guideLineOn = true;
		}
	}
    public void HideMenu() {
        transform.position = CONTROLLER.HIDEPOS;
        MainMenuUI.instance.ShowMainMenu();
    }
}
