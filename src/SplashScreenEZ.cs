using UnityEngine;

public class SplashScreenEZ : MonoBehaviour {
	public GameObject BG;

	void Awake()
	{

	}
	// Use this for initialization
	void Start () {
		BG.transform.localScale = BG.transform.localScale * 1.5f;
		gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
		// The splash stays visible for 2 seconds. MainMenuEZ.instance is set in its own Start and
		// must exist before HideSplash runs.
		Invoke("HideSplash", 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void HideSplash()
	{
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		CallMainMenu();
	}
	void CallMainMenu()
	{
		MainMenuEZ.instance.ShowMainMenu();
	}
}
