/*
 * Runs the result screen: two mouse-driven buttons, a SpriteText message and the YouWin and
 * YouLose objects. Start records the buttons' resting positions and builds hit boxes on the x and
 * z axes. While active, Update hit-tests the mouse each frame: hovering shows the pressed sprite,
 * and releasing the left button inside a box either resets the game or returns to the main menu.
 * DisplayResultText and ShowResult(int) set what is shown, and ShowResult() moves the panel on
 * screen and turns on input.
 */
using UnityEngine;

public class ResultUI : MonoBehaviour {
    public static ResultUI instance;
    public Camera RenderingCamera;
    public Transform[] Buttons = new Transform[4];
    public SpriteText ResultText;
    private Vector3[] OriginalPos = new Vector3[2];
    private Vector2[] MinTouch = new Vector2[2];
    private Vector2[] MaxTouch = new Vector2[2];
    private Vector2 touchScale;
    private bool ActivateResultControls = false;
    private Vector3 touchCord = CONTROLLER.HIDEPOS;
    private Vector3 mouseCord;
    private GameObject resultWin;
    private GameObject resultLost;
    public void Start() {
        instance = this;
        ResizeTheAssets();
        ResizeTheTouchArea();
        SetTheToggleBtns();
        // Found by full hierarchy path at Start.
        resultWin = GameObject.Find ("GameHolder/ResultPage/Result/YouWin");
		resultLost = GameObject.Find ("GameHolder/ResultPage/Result/YouLose");
    }
    private void ResizeTheAssets() {
        for (int i = 0; i < 2; i++) {
            // Positions are stored unscaled, and button i uses sprites 2i (resting) and 2i+1
            // (pressed).
            OriginalPos[i] = Buttons[i * 2].transform.localPosition;
        }
    }
    private void ResizeTheTouchArea() {
        touchScale = new Vector2(200 * CONTROLLER.MinScaleRatio, 70 * CONTROLLER.MinScaleRatio);
        for (int i = 0; i < 2; i++) {
            // The box uses x and z: the z edges are the button's z scaled by MinScaleRatio plus or
            // minus half of 70 times that ratio, while x is used unscaled with a half width of 100
            // times the ratio.
            MinTouch[i] = new Vector2(Buttons[i * 2].transform.localPosition.x - touchScale.x / 2, Buttons[i * 2].transform.localPosition.z * CONTROLLER.MinScaleRatio + touchScale.y / 2);
            MaxTouch[i] = new Vector2(Buttons[i * 2].transform.localPosition.x + touchScale.x / 2, Buttons[i * 2].transform.localPosition.z * CONTROLLER.MinScaleRatio - touchScale.y / 2);
        }
	}
    private void SetTheToggleBtns() {
        for (int i = 0; i < 2; i++) {
            Buttons[i * 2].transform.localPosition = OriginalPos[i];
            Buttons[((i + 1) * 2) - 1].transform.localPosition = CONTROLLER.HIDEPOS;
        }
    }
    public void Update() {
        if (ActivateResultControls) {
            CheckTouchInput();
        }
    }
    private void CheckTouchInput() {
        // Input uses the mouse position and the left button, not touches.
        mouseCord = RenderingCamera.ScreenToWorldPoint(Input.mousePosition);
        for (int i = 0; i < 2; i++) {
            if (mouseCord.x > MinTouch[i].x && mouseCord.z < MinTouch[i].y && mouseCord.x < MaxTouch[i].x && mouseCord.z > MaxTouch[i].y) {
			    Buttons[i * 2].transform.localPosition = CONTROLLER.HIDEPOS;
			    Buttons[((i + 1) * 2) - 1].transform.localPosition = OriginalPos[i];
		        // Release is read from GetMouseButtonUp(0), so the action runs only if the pointer
		        // is inside the box on the frame the button comes up.
		        if (Input.GetMouseButtonUp(0)) {
			        Buttons[((i + 1) * 2) - 1].transform.localPosition = OriginalPos[i];
			        JumpToMenu(i);
		        }
            }
		    else {
	            Buttons[i * 2].transform.localPosition = OriginalPos[i];
			    Buttons[((i + 1) * 2) - 1].transform.localPosition = CONTROLLER.HIDEPOS;
            }
		}
	}
	private void JumpToMenu(int page) {
        switch (page) {
            case 0 :
                ActivateResultControls = false;
				GameController.instance.ResetTheGame();
				CONTROLLER.isInGame = true;
				HideResult();
                break;
            case 1 :
                ActivateResultControls = false;
                // Swaps from the game camera to the mode screen's two cameras, clears the in-game
                // and paused flags and gives screen sleep back to the system before showing the
                // main menu.
                GameController.instance.GameCam.gameObject.active = false;
                GameModeUI.instance.RenderingCamera.gameObject.active = true;
                GameModeUI.instance.Camera2.gameObject.active = true;
                GameController.instance.action = -1;
				CONTROLLER.isInGame = false;
				CONTROLLER.isPaused = false;
            	Screen.sleepTimeout = SleepTimeout.SystemSetting;
				MainMenuEZ.instance.ShowMainMenu();
                HideResult();
                break;
        }
	}
    public void DisplayResultText(int scenario,int score) {
        // 0 and 1 are the player's score with plural and singular wording, and 2 and 3 are the
        // opponent's; any other value leaves the text unchanged.
        switch(scenario) {
            case 0 :
                ResultText.Text = "Congrats you scored "+score+" points.";
                break;
            case 1 :
                ResultText.Text = "Congrats you scored "+score+" point.";
                break;
            case 2 :
                ResultText.Text = "The opponent scored "+score+" points.\nBetter luck next time.";
                break;
            case 3 :
                ResultText.Text = "The opponent scored "+score+" point.\nBetter luck next time.";
                break;
        }
	}
	/// <summary>
	/// 0 shows YouWin and 1 shows YouLose at the same point; any other value moves neither.
	/// </summary>
	public void ShowResult(int Result) {
		if (Result == 0) {
			resultWin.gameObject.transform.position = new Vector3(0f,2f,125f*CONTROLLER.MinScaleRatio);
			resultLost.gameObject.transform.position = CONTROLLER.HIDEPOS;
		}
		else if (Result == 1) {
			resultWin.gameObject.transform.position = CONTROLLER.HIDEPOS;
			resultLost.gameObject.transform.position = new Vector3(0f,2f,125f*CONTROLLER.MinScaleRatio);
		}
	}
    private void playTheGameAgain() {
        GameController.instance.ResetTheGame();
        HideResult();
    }
    public void HideResult() {
        transform.position = CONTROLLER.HIDEPOS;
        ActivateResultControls = false;
    }
    public void ShowResult() {
        transform.position = CONTROLLER.SHOWPOS;
        ActivateResultControls = true;
    }
}
