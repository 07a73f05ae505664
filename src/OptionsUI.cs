/*
 * Runs the options screen, which holds two toggles, sound and guide line, and writes the choices
 * into CONTROLLER flags. Start scales the sprites, builds one touch box per toggle from the scaled
 * positions, then shows the sprite matching each flag. While the screen is active, Update reads
 * touches: holding a finger in a box shows that toggle's pressed sprite, and lifting it inside the
 * box flips the flag and redraws both toggles. Escape hides the screen, returns to the pause menu
 * or the main menu depending on CONTROLLER.isPaused, and saves both flags to PlayerPrefs.
 */
using UnityEngine;

public class OptionsUI : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so other screens can only use it after this object has started; PauseUI
    /// calls ShowOptions and SetTheToggleBtns through it.
    /// </summary>
    public static OptionsUI instance;
	public Camera RenderingCamera;
    public Transform BG;
    public Transform Logo;
    public Transform title;
    /// <summary>
    /// Indices 0 to 3 are the sound toggle and 4 to 7 the guide-line toggle; in each group of four
    /// they are on, on pressed, off and off pressed, and only one of the four sits on screen at a
    /// time.
    /// </summary>
    public Transform[] Buttons = new Transform[8];
    /// <summary>
    /// Entries 0 and 1 hold the resting spots of the sound and guide-line groups, taken from
    /// Buttons[0] and Buttons[4].
    /// </summary>
    private Vector3[] OriginalPos = new Vector3[4];
    /// <summary>
    /// MinTouch is a box's top-left corner (larger y) and MaxTouch its bottom-right corner, so the
    /// hit test checks x above Min.x and below Max.x, and y below Min.y and above Max.y.
    /// </summary>
    private Vector2[] MinTouch = new Vector2[4];
    private Vector2[] MaxTouch = new Vector2[4];
    private Vector2 touchScale;
    private bool ActivateOptionsControls = false;
    /// <summary>
    /// Keeps the last touched world point from one frame to the next; a release is detected when
    /// this point is still inside a box on a frame with no touches.
    /// </summary>
    private Vector3 touchCord = CONTROLLER.HIDEPOS;
    private Vector3 mouseCord;
    public void Start() {
        instance = this;
        // ResizeTheTouchArea must run after ResizeTheAssets, because the touch boxes are built
        // around the already scaled button positions.
        ResizeTheAssets();
        ResizeTheTouchArea();
        SetTheToggleBtns();
    }
    private void ResizeTheAssets() {
        for (int i = 0; i < Buttons.Length; i++) {
            Buttons[i].transform.localScale = Buttons[i].transform.localScale * CONTROLLER.MinScaleRatio;
            // Positions are scaled on x and y with the same ratio as the sprites so the layout
            // keeps its shape, and z is forced to -1.
            Buttons[i].transform.localPosition = new Vector3(Buttons[i].transform.localPosition.x * CONTROLLER.MinScaleRatio, Buttons[i].transform.localPosition.y * CONTROLLER.MinScaleRatio, -1);
        }
        for (int i = 0; i < 2; i++) {
            // Read after scaling and before SetTheToggleBtns moves any sprite to HIDEPOS, so these
            // are the real on-screen spots.
            OriginalPos[i] = Buttons[i * 4].transform.localPosition;
        }
        BG.transform.localScale = BG.transform.localScale * CONTROLLER.MaxScaleRatio;
        Logo.transform.localScale = Logo.transform.localScale * CONTROLLER.MinScaleRatio;
        Logo.transform.localPosition = new Vector3(Logo.transform.localPosition.x * CONTROLLER.MinScaleRatio, Logo.transform.localPosition.y * CONTROLLER.MinScaleRatio, -1);
        title.transform.localPosition = new Vector3(title.transform.localPosition.x * CONTROLLER.MinScaleRatio, title.transform.localPosition.y * CONTROLLER.MinScaleRatio, -1);
        title.transform.localScale = title.transform.localScale * CONTROLLER.MinScaleRatio;
    }
    private void ResizeTheTouchArea() {
        // With a MinScaleRatio of 1 and Buttons[0] at (0, 100), the box is 305 by 48, so
        // MinTouch[0] is (-152.5, 124) and MaxTouch[0] is (152.5, 76).
        touchScale = new Vector2(305 * CONTROLLER.MinScaleRatio, 48 * CONTROLLER.MinScaleRatio);
        for (int i = 0; i < 2; i++) {
            MinTouch[i] = new Vector2(Buttons[i * 4].transform.localPosition.x - touchScale.x / 2, Buttons[i * 4].transform.localPosition.y + touchScale.y / 2);
            MaxTouch[i] = new Vector2(Buttons[i * 4].transform.localPosition.x + touchScale.x / 2, Buttons[i * 4].transform.localPosition.y - touchScale.y / 2);
        }
    }
	public void SetTheToggleBtns() {
        // The sprite shown at OriginalPos is on when the flag is true and off when it is false;
        // the other three in the group are parked at HIDEPOS.
        if (CONTROLLER.soundOn) {
            Buttons[0].transform.localPosition = OriginalPos[0];
            Buttons[1].transform.localPosition = CONTROLLER.HIDEPOS;
            Buttons[2].transform.localPosition = CONTROLLER.HIDEPOS;
            Buttons[3].transform.localPosition = CONTROLLER.HIDEPOS;
        }
        else {
            Buttons[0].transform.localPosition = CONTROLLER.HIDEPOS;
            Buttons[1].transform.localPosition = CONTROLLER.HIDEPOS;
            Buttons[2].transform.localPosition = OriginalPos[0];
            Buttons[3].transform.localPosition = CONTROLLER.HIDEPOS;
        }
        if (CONTROLLER.guideLineOn) {
            Buttons[4].transform.localPosition = OriginalPos[1];
            Buttons[5].transform.localPosition = CONTROLLER.HIDEPOS;
            Buttons[6].transform.localPosition = CONTROLLER.HIDEPOS;
            Buttons[7].transform.localPosition = CONTROLLER.HIDEPOS;
        }
        else {
            Buttons[4].transform.localPosition = CONTROLLER.HIDEPOS;
            Buttons[5].transform.localPosition = CONTROLLER.HIDEPOS;
            Buttons[6].transform.localPosition = OriginalPos[1];
            Buttons[7].transform.localPosition = CONTROLLER.HIDEPOS;
        }
	}
    public void Update() {
        if (ActivateOptionsControls) {
            CheckTouchInput();
            CheckHWInput();
        }
    }
    private void CheckTouchInput() {
        // With several fingers the last one wins; with no touches the loop does nothing and
        // touchCord keeps the previous frame's point.
        foreach (Touch touch in Input.touches) {
            touchCord = RenderingCamera.ScreenToWorldPoint(touch.position);
        }
        // While the finger is in the sound box, the resting sprite is swapped for its pressed
        // sprite, on or off depending on the current flag.
        if (touchCord.x > MinTouch[0].x && touchCord.y < MinTouch[0].y && touchCord.x < MaxTouch[0].x && touchCord.y > MaxTouch[0].y) {
            if (CONTROLLER.soundOn) {
                Buttons[0].transform.localPosition = CONTROLLER.HIDEPOS;
                Buttons[1].transform.localPosition = OriginalPos[0];
            }
            else {
                Buttons[2].transform.localPosition = CONTROLLER.HIDEPOS;
                Buttons[3].transform.localPosition = OriginalPos[0];
            }
            // No finger is down but the stored point is still in the box, so the finger was lifted
            // inside it: JumpToOptions flips the flag and redraws, and touchCord goes back to
            // HIDEPOS so that later frames test that point instead of the old finger position.
            if (Input.touchCount == 0) {
				if (CONTROLLER.soundOn) {
					Buttons[1].transform.localPosition = OriginalPos[0];
					JumpToOptions(0);
					touchCord = CONTROLLER.HIDEPOS;
				}
				else {
					Buttons[3].transform.localPosition = OriginalPos[0];
					JumpToOptions(1);
					touchCord = CONTROLLER.HIDEPOS;
				}
			}
		}
		else {
            if (CONTROLLER.soundOn) {
                Buttons[0].transform.localPosition = OriginalPos[0];
                Buttons[1].transform.localPosition = CONTROLLER.HIDEPOS;
            }
            else {
                Buttons[2].transform.localPosition = OriginalPos[0];
                Buttons[3].transform.localPosition = CONTROLLER.HIDEPOS;
            }
        }
        if (touchCord.x > MinTouch[1].x && touchCord.y < MinTouch[1].y && touchCord.x < MaxTouch[1].x && touchCord.y > MaxTouch[1].y) {
            if (CONTROLLER.guideLineOn) {
                Buttons[4].transform.localPosition = CONTROLLER.HIDEPOS;
                Buttons[5].transform.localPosition = OriginalPos[1];
            }
		    else {
                Buttons[6].transform.localPosition = CONTROLLER.HIDEPOS;
                Buttons[7].transform.localPosition = OriginalPos[1];
            }
            if (Input.touchCount == 0) {
                if (CONTROLLER.guideLineOn) {
                    Buttons[5].transform.localPosition = OriginalPos[1];
                    JumpToOptions(2);
                    touchCord = CONTROLLER.HIDEPOS;
                }
                else {
                    Buttons[7].transform.localPosition = OriginalPos[1];
                    JumpToOptions(3);
                    touchCord = CONTROLLER.HIDEPOS;
                }
            }
        }
        else {
            if (CONTROLLER.guideLineOn) {
                Buttons[4].transform.localPosition = OriginalPos[1];
                Buttons[5].transform.localPosition = CONTROLLER.HIDEPOS;
            }
            else {
                Buttons[6].transform.localPosition = OriginalPos[1];
                Buttons[7].transform.localPosition = CONTROLLER.HIDEPOS;
            }
        }
        // With no finger down, both groups go back to their resting sprites; this runs after any
        // toggle above, so no pressed sprite is left on screen after a release.
        if (Input.touchCount == 0) {
            if (CONTROLLER.soundOn) {
                Buttons[0].transform.localPosition = OriginalPos[0];
                Buttons[1].transform.localPosition = CONTROLLER.HIDEPOS;
            }
            else {
                Buttons[2].transform.localPosition = OriginalPos[0];
                Buttons[3].transform.localPosition = CONTROLLER.HIDEPOS;
            }
            if (CONTROLLER.guideLineOn) {
                Buttons[4].transform.localPosition = OriginalPos[1];
                Buttons[5].transform.localPosition = CONTROLLER.HIDEPOS;
            }
		    else {
                Buttons[6].transform.localPosition = OriginalPos[1];
                Buttons[7].transform.localPosition = CONTROLLER.HIDEPOS;
            }
        }
    }
    private void CheckHWInput() {
        // On the frame Escape is released, the screen is hidden before the next menu is shown, and
        // the flags are saved only on this path.
        if (Input.GetKeyUp(KeyCode.Escape)) {
           HideOptions();
           if (!CONTROLLER.isPaused) {
               MainMenuUI.instance.ShowMainMenu();
           }
           else {
               PauseUI.instance.ShowPauseMenu();
           }
           SavePlayerPrefs();
       }
    }
    /// <summary>
    /// Pages 0 and 1 turn sound off and on, and pages 2 and 3 turn the guide line off and on; other
    /// values do nothing.
    /// </summary>
    private void JumpToOptions(int page) {
        switch (page ) {
            case 0 : 
                CONTROLLER.soundOn = false;
				SetTheToggleBtns();
                break;
            case 1 : 
                CONTROLLER.soundOn = true;
				SetTheToggleBtns();
                break;
            case 2 : 
                CONTROLLER.guideLineOn = false;
				SetTheToggleBtns();
                break;
            case 3 : 
                CONTROLLER.guideLineOn = true;
				SetTheToggleBtns();
                break;
        }
    }
    /// <summary>
    /// Input is only read while ActivateOptionsControls is true, so touches are ignored until this
    /// is called.
    /// </summary>
    public void ShowOptions() {
        ActivateOptionsControls = true;
        transform.position = CONTROLLER.SHOWPOS;
    }
    public void HideOptions() {
        ActivateOptionsControls = false;
        transform.position = CONTROLLER.HIDEPOS;
    }
    /// <summary>
    /// Stores 1 for true and 0 for false under the keys that SplashScreen reads at launch.
    /// </summary>
    private void SavePlayerPrefs() {
        if (CONTROLLER.soundOn) {
            PlayerPrefs.SetInt("SoundOn", 1);
        }
        else {
            PlayerPrefs.SetInt("SoundOn", 0);
        }
        if (CONTROLLER.guideLineOn) {
            PlayerPrefs.SetInt("GuideOn", 1);
        }
        else {
            PlayerPrefs.SetInt("GuideOn", 0);
        }
    }
}
