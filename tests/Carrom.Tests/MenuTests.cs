using System.Xml;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void EachStartShowsItsSplashForTwoSecondsThenItsMainMenu()
	{
		Play.Start();
		Host.Wait(1.9f);
		Assert.True(Play.Shown("SplashScreenEZ"));
		Assert.False(Play.Shown("MainMenuEZ"));
		Host.Wait(0.1f);
		Assert.False(Play.Shown("SplashScreenEZ"));
		Assert.True(Play.Shown("MainMenuEZ"));

		Play.Start(touch: true);
		Host.Wait(1.9f);
		Assert.True(Play.Shown("SplashScreen"));
		Assert.False(Play.Shown("MainMenuUI"));
		Host.Wait(0.1f);
		Assert.False(Play.Shown("SplashScreen"));
		Assert.True(Play.Shown("MainMenuUI"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void MainMenuOpensEachScreenThatEscapeLeavesAndQuitsOnEscape(bool touch)
	{
		string menu = touch ? "MainMenuUI" : "MainMenuEZ";
		string[] screens = touch ? new string[] { "OptionsUI", "HelpUI", "AboutUI" } : new string[] { "OptionsEZ", "HelpEZ", "AboutEZ" };
		Play.Start(touch);
		Host.Wait(2.5f);
		Play.Press(touch, 20, 760);	// outside every button: nothing
		Assert.True(Play.Shown(menu));
		for (int i = 0; i < 3; i++)
		{
			Play.Press(touch, 240, 430 - 70 * i);
			Assert.True(Play.Shown(screens[i]));
			Assert.False(Play.Shown(menu));
			Host.Key(KeyCode.Escape);
			Assert.False(Play.Shown(screens[i]));
			Assert.True(Play.Shown(menu));
			Host.Wait(0.3f);
		}
		Assert.False(Engine.quitRequested);
		Host.Key(KeyCode.Escape);
		Assert.True(Engine.quitRequested);

		Play.Start(touch);
		Host.Wait(2.5f);
		Play.Press(touch, 240, 500);
		Assert.False(Play.Shown(menu));
		Assert.True(CONTROLLER.isInGame);
		Assert.True(Scene.GameCamera.gameObject.active);
		Assert.False(Scene.UICamera.gameObject.active);
		Assert.Equal(100, Play.Game.action);
	}

	[Fact]
	public void EZOptionsToggleSoundAndGuideLineAndSwapTheirButtons()
	{
		Play.Start();
		Host.Wait(2.5f);
		Host.Click(240, 430);
		OptionsEZ options = OptionsEZ.instance;
		Host.Click(240, 450);
		Assert.False(CONTROLLER.soundOn);
		Assert.Equal(CONTROLLER.HIDEPOS, options.MenuBtns[0].transform.localPosition);
		Assert.Equal(new Vector3(0, 50, 0), options.MenuBtns[1].transform.localPosition);
		Host.Click(240, 450);
		Assert.True(CONTROLLER.soundOn);
		Assert.Equal(new Vector3(0, 50, 0), options.MenuBtns[0].transform.localPosition);
		Host.Click(240, 350);
		Assert.False(CONTROLLER.guideLineOn);
		Assert.Equal(new Vector3(0, -50, 0), options.MenuBtns[3].transform.localPosition);
		Host.Click(240, 350);
		Assert.True(CONTROLLER.guideLineOn);
		Assert.Equal(CONTROLLER.HIDEPOS, options.MenuBtns[3].transform.localPosition);
	}

	[Fact]
	public void TouchOptionsAreSavedOnEscapeAndReadAtTheNextTouchStart()
	{
		PlayerPrefs.DeleteAll();
		Play.Start(touch: true);
		Host.Wait(2.5f);
		Host.Touch(240, 430);
		Host.Touch(240, 450);
		Host.Touch(240, 350);
		Assert.False(CONTROLLER.soundOn);
		Assert.False(CONTROLLER.guideLineOn);
		OptionsUI options = OptionsUI.instance;
		Assert.Equal(CONTROLLER.HIDEPOS, options.Buttons[0].localPosition);
		Assert.Equal(new Vector3(0, 50, -1), options.Buttons[2].localPosition);
		Assert.Equal(new Vector3(0, -50, -1), options.Buttons[6].localPosition);
		Assert.False(PlayerPrefs.HasKey("SoundOn"));
		Host.Key(KeyCode.Escape);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOn"));

		Play.Start(touch: true);
		Assert.False(CONTROLLER.soundOn);
		Assert.False(CONTROLLER.guideLineOn);
		Host.Wait(2.5f);
		Host.Touch(240, 430);
		Assert.Equal(new Vector3(0, 50, -1), OptionsUI.instance.Buttons[2].localPosition);
		Host.Touch(240, 450);
		Host.Key(KeyCode.Escape);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));

		// settings absent from PlayerPrefs are on
		PlayerPrefs.DeleteAll();
		Play.Reset();
		CONTROLLER.soundOn = CONTROLLER.guideLineOn = false;
		Scene.Build(true);
		Assert.True(CONTROLLER.soundOn);
		Assert.True(CONTROLLER.guideLineOn);
	}

	[Fact]
	public void EZHelpShowsEveryTopicOfTheHelpFileInItsScrollList()
	{
		Play.Start();
		Host.Wait(2.5f);
		Host.Click(240, 360);
		HelpEZ help = HelpEZ.instance;
		XmlDocument file = new XmlDocument();
		file.Load(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources/HelpTexts/Android_HelpTxt.xml"));
		XmlNodeList topics = file.SelectNodes("/carrom/body");
		Assert.Equal(topics.Count, CONTROLLER.HelpText.Length);
		foreach (XmlNode topic in topics)
		{
			Assert.Contains(topic["title"].InnerText + " " + topic["desc"].InnerText + "\n\n", help.spriteText.Text);
		}
		Assert.Same(help.scrollList.transform, help.spriteText.transform.parent.parent);
	}

	[Fact]
	public void TouchHelpTextScrollsWithASwipeAndSpringsBackPastItsLimit()
	{
		Play.Start(touch: true);
		Host.Wait(2.5f);
		Host.Touch(240, 360);
		Transform text = HelpUI.instance.HelpTxt;
		Host.Swipe(240, 300, 240, 400);
		Assert.InRange(text.localPosition.y, 50, 100);
		for (int i = 0; i < 4; i++)
			Host.Swipe(240, 300, 240, 700);
		Assert.True(text.localPosition.y > 650);
		Host.Wait(3);
		Assert.InRange(text.localPosition.y, 500, 650);
	}
}

public class PublicCallTests
{
	[Fact]
	public void GameModeStartsTheGameOfTheModeTouchedAndBackReturnsToTheMenu()
	{
		string[] modes = { "quickMatch", "classic", "championship" };
		for (int i = 0; i < 3; i++)
		{
			Play.Start(touch: true);
			Host.Wait(2.5f);
			GameModeUI.instance.ShowGameMode();
			Assert.True(Play.Shown("GameModeUI"));
			Host.Touch(240, 460 - 70 * i);
			Assert.Equal(modes[i], CONTROLLER.gameMode);
			Assert.False(Play.Shown("GameModeUI"));
			Assert.True(CONTROLLER.isInGame);
			Assert.Equal(new string[] { "GameCam" }, System.Array.ConvertAll(Camera.allCameras, c => c.name));
			Assert.Equal(100, Play.Game.action);
		}

		Play.Start(touch: true);
		Host.Wait(2.5f);
		GameModeUI.instance.ShowGameMode();
		Host.Key(KeyCode.Escape);
		Assert.False(Play.Shown("GameModeUI"));
		Assert.True(Play.Shown("MainMenuUI"));
		Assert.False(CONTROLLER.isInGame);
	}

	[Fact]
	public void CheckForAdsMovesTheEZScreensPartsForAnAdOrNone()
	{
		Play.Start();
		Host.Wait(0.1f);
		AdCheck ads = GameObject.Find("MenuHolder").GetComponent<AdCheck>();
		CONTROLLER.adRecieved = true;
		ads.CheckForAds();
		Assert.Equal(new Vector3(0, 220, -0.01f), MainMenuEZ.instance.CarromLogo.transform.localPosition);
		Assert.Equal(new Vector3(0, -50, -0.01f), MainMenuEZ.instance.ButtonParent.transform.localPosition);
		Assert.Equal(new Vector3(0, 75, -0.01f), OptionsEZ.instance.Title.transform.localPosition);
		Assert.Equal(new Vector3(0, -150, -0.01f), AboutEZ.instance.NWLogo.transform.localPosition);
		Assert.Equal(new Vector3(0, 300, -0.01f), HelpEZ.instance.Title.transform.localPosition);
		Assert.Equal(new Vector3(0, -50, -0.01f), PauseEZ.instance.ButtonParent.transform.localPosition);
		CONTROLLER.adRecieved = false;
		ads.CheckForAds();
		Assert.Equal(new Vector3(0, 270, -0.01f), MainMenuEZ.instance.CarromLogo.transform.localPosition);
		Assert.Equal(new Vector3(0, 0, -0.01f), MainMenuEZ.instance.ButtonParent.transform.localPosition);
		Assert.Equal(new Vector3(0, 125, -0.01f), OptionsEZ.instance.Title.transform.localPosition);
		Assert.Equal(new Vector3(0, -100, -0.01f), AboutEZ.instance.NWLogo.transform.localPosition);
		Assert.Equal(new Vector3(0, 350, -0.01f), HelpEZ.instance.Title.transform.localPosition);
		Assert.Equal(new Vector3(0, 0, -0.01f), PauseEZ.instance.ButtonParent.transform.localPosition);
	}

	[Fact]
	public void CameraRenderAtADoubleSizedScreenDoublesTheRatiosAndTheMenus()
	{
		Play.Reset();
		Screen.width = 960;
		Screen.height = 1600;
		Scene.Build(true);
		Assert.Equal(2, CONTROLLER.WidthRatio);
		Assert.Equal(2, CONTROLLER.MinScaleRatio);
		Assert.Equal(2, CONTROLLER.MaxScaleRatio);
		Assert.Equal(800, Scene.UICamera.orthographicSize);
		Host.Wait(2.5f);
		Transform options = MainMenuUI.instance.Buttons[2];
		Assert.Equal(new Vector3(0, 60, -1), options.localPosition);
		Assert.Equal(new Vector3(2, 2, 2), options.localScale);
		Host.Touch(480, 860);
		Assert.True(Play.Shown("OptionsUI"));
	}
}
