/*
 * Shows a help page that the player drags vertically with a finger; it coasts after release and is
 * pushed back near its limits. Update records the latest touch in world space and the screen
 * position where each new touch began. CheckTouchInput moves HelpTxt by the finger's
 * frame-to-frame movement and damps movement past the limits. After release, the same method
 * applies a decaying velocity with stepped corrections at the limits. LateUpdate handles Escape,
 * which resets the text to the top and returns to the pause or main menu.
 */
using UnityEngine;

public class HelpUI : MonoBehaviour 
{
	public Camera RenderingCamera;
	public Camera TitleCam;
	public Camera HelpCam;
	
	public static HelpUI instance;
	
	public Transform BG;
	public Transform Title;
	public Transform HelpHolder;
	
	public Transform HelpTxt;
	public Transform Strip1;
	public Transform Strip2;
	
	private bool ActivateHelpControls;
	
	/// <summary>
	/// Hit box around HelpTxt, with MinTouch as the top-left corner and MaxTouch as the
	/// bottom-right, set once at startup.
	/// </summary>
	private Vector2 MinTouch;
	private Vector2 MaxTouch;
	private Vector2 touchScale;
	
	private Vector2 mouseCord;
	private Vector2 touchCord;
	/// <summary>
	/// True until a touch is seen. The first touch after a release seeds touchPos[0], so the first
	/// delta is not measured from an earlier gesture.
	/// </summary>
	private bool isNewTouch = true;
	private float mouseDelta = 0;
	/// <summary>
	/// Vertical step applied to HelpTxt. During a drag it is the finger's movement this frame;
	/// after release it acts as a velocity that shrinks by 0.9 each frame.
	/// </summary>
	private float touchDelta = 0;
	private Vector2[] mousePos = new Vector2[2];
	private Vector2[] touchPos = new Vector2[2];
	private float ScrollSpeed = 1;
	
	/// <summary>
	/// Range for HelpTxt's y: topLimit is the scrolled-to-top position and bottomLimit the farthest
	/// scroll.
	/// </summary>
	private float bottomLimit;
	private float topLimit;
	
	public void Start () 
	{
		instance = this;
		ResizeTheAssets();
		ResizeTheTouchArea();
		
		CheckTxtLimit();
	}

	private void ResizeTheAssets()
	{
		BG.transform.localScale = BG.transform.localScale * CONTROLLER.MaxScaleRatio;
		
		Title.transform.localScale = Title.transform.localScale * CONTROLLER.MinScaleRatio;
		Title.transform.localPosition = new Vector3(Title.transform.localPosition.x*CONTROLLER.MinScaleRatio , Title.transform.localPosition.y*CONTROLLER.MinScaleRatio, -2.5f);
		
		Strip1.transform.localScale = Strip1.transform.localScale * CONTROLLER.MaxScaleRatio;
		Strip2.transform.localScale = Strip2.transform.localScale * CONTROLLER.MaxScaleRatio;
		Strip1.transform.localPosition = new Vector3(Strip1.transform.localPosition.x*CONTROLLER.MinScaleRatio , Strip1.transform.localPosition.y*CONTROLLER.MinScaleRatio, -2);
		Strip2.transform.localPosition = new Vector3(Strip2.transform.localPosition.x*CONTROLLER.MinScaleRatio , Strip2.transform.localPosition.y*CONTROLLER.MinScaleRatio, -2);

		HelpTxt.transform.localScale = HelpTxt.transform.localScale * CONTROLLER.MinScaleRatio;
		HelpHolder.transform.localPosition = new Vector3(HelpHolder.transform.localPosition.x*CONTROLLER.MinScaleRatio , HelpHolder.transform.localPosition.y*CONTROLLER.MinScaleRatio, 0);
	}
	
	private void ResizeTheTouchArea()
	{
		// The box is 448 by 1396 units times MinScaleRatio around HelpTxt's position at startup;
		// it does not follow the text as it scrolls.
		touchScale = new Vector2(448*CONTROLLER.MinScaleRatio, 1396*CONTROLLER.MinScaleRatio);
		MinTouch = new Vector2(HelpTxt.transform.localPosition.x-touchScale.x/2, HelpTxt.transform.localPosition.y + touchScale.y/2);
		MaxTouch = new Vector2(HelpTxt.transform.localPosition.x+touchScale.x/2, HelpTxt.transform.localPosition.y - touchScale.y/2);
	}
	
	void CheckTxtLimit()
	{
		// Example: ratio 1 gives topLimit -50 and bottomLimit 600. A further 50 scaled units
		// beyond each limit are allowed before drags are damped.
		topLimit = -50*CONTROLLER.MinScaleRatio;		
		bottomLimit = 600*CONTROLLER.MinScaleRatio;		
	}
	
	public void Update()
	{
		if(ActivateHelpControls)
		{
			foreach (Touch touch in Input.touches)
			{
				touchCord = RenderingCamera.ScreenToWorldPoint(touch.position);
				
				if(isNewTouch)
				{
					// Screen-space position, unlike touchCord, which is in world space, so drag
					// deltas are in screen pixels.
					touchPos[0] = touch.position;
					isNewTouch = false;
				}
			}
			if(Input.touchCount == 0)
			{
				isNewTouch = true;
			}
				// Runs every frame even with no touch, so the coasting after release keeps going.
				CheckTouchInput();
			
		}
	}
	public void LateUpdate ()
	{
		if(ActivateHelpControls)
		{
			CheckHWInput();
		}
	}
	
	void CheckHWInput()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			HideHelp();
			// Returns the text to the top so the page opens at its start next time, and clears the
			// velocity so it does not coast when shown again.
			HelpTxt.transform.localPosition = new Vector3(0, topLimit, - 1);
			touchDelta = 0;
			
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
	
	private void CheckTouchInput()
	{	
		if(touchCord.x > MinTouch.x && touchCord.y < MinTouch.y && touchCord.x < MaxTouch.x && touchCord.y > MaxTouch.y)
		{
			foreach (Touch touch in Input.touches)
			{				
				touchPos[1] = touch.position;
				
				// Positive when the finger moves up the screen, which raises the text.
				touchDelta = touchPos[1].y - touchPos[0].y;
				if(touchDelta > 0)
				{
					// Past the limit plus 50 scaled units, the move is cut to a fifth to give
					// resistance. Example: ratio 1, y at 640 and delta 20 would reach 660, which
					// is over 650, so only 4 is applied.
					if(HelpTxt.transform.localPosition.y + touchDelta > bottomLimit+50*CONTROLLER.MinScaleRatio)
					{
						touchDelta *= 0.2f;
					}
					HelpTxt.transform.localPosition = new Vector3(0, HelpTxt.transform.localPosition.y + touchDelta, -1);
				}
				else
				{
					if(HelpTxt.transform.localPosition.y + touchDelta < topLimit-50*CONTROLLER.MinScaleRatio)
					{
						touchDelta *= 0.2f;
					}
					HelpTxt.transform.localPosition = new Vector3(0, HelpTxt.transform.localPosition.y + touchDelta, -1);
				}
				
				// Makes the next delta relative to this frame rather than to the touch start.
				touchPos[0] = touchPos[1];
			}
		}
		if(Input.touchCount == 0) 
		{
			// After release, if the next step would pass topLimit minus the slack while the text
			// is already at or below topLimit, the negative delta is pulled toward zero in steps
			// sized by its magnitude. The final +1 steps reverse it so the text creeps back.
			// Example: delta -350 becomes -50.
			if(HelpTxt.transform.localPosition.y + touchDelta < topLimit-50*CONTROLLER.MinScaleRatio)
			{
				if(HelpTxt.transform.localPosition.y <= topLimit)
				{
					if(touchDelta < -500)
					{
						touchDelta += 500;
					}
					else if(touchDelta >-500 && touchDelta <= -300)
					{
						touchDelta += 300;
					}
					else if(touchDelta >-300 && touchDelta <= -100)
					{
						touchDelta += 100;
					}
					else if(touchDelta >-100 && touchDelta < -25)
					{
						touchDelta += 25;
					}
					else
					{
						touchDelta += 1;
					}
				}
			}
			
			// Mirror of the top case: a positive delta is reduced by 500, 300, 100, 25 or 1.
			// Example: delta 120 becomes 20.
			if(HelpTxt.transform.localPosition.y + touchDelta > bottomLimit+50*CONTROLLER.MinScaleRatio)
			{
				if(HelpTxt.transform.localPosition.y >= bottomLimit)
				{
					if(touchDelta >= 500)
					{
						touchDelta -= 500;
					}
					else if(touchDelta <500 && touchDelta >= 300)
					{
						touchDelta -= 300;
					}
					else if(touchDelta <300 && touchDelta >= 100)
					{
						touchDelta -= 100;
					}
					else if(touchDelta <100 && touchDelta >= 25)
					{
						touchDelta -= 25;
					}
					else
					{
						touchDelta -= 1;
					}
				}
			}
			
			if(touchDelta != 0)
			{
				// Applies the coasting step, then decays it by 10% for the next frame.
				HelpTxt.transform.localPosition = new Vector3(0, HelpTxt.transform.localPosition.y + touchDelta, -1);
				touchDelta *= 0.9f;
			}
		}
	}
	
	public void ShowHelp()
	{
		ActivateHelpControls = true;
		transform.position = CONTROLLER.SHOWPOS;
	}
	
	public void HideHelp()
	{
		ActivateHelpControls = false;
		transform.position = CONTROLLER.HIDEPOS;
	}
}
