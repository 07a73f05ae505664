/*
 * Reads help text from an XML asset in Resources and stores each title and description pair in
 * CONTROLLER.HelpText. The pairs are joined into one string and shown as a single item in a scroll
 * list. The panel starts hidden. ShowHelpMenu brings it into view and turns on Escape, which
 * Update turns into a return to the main menu or, when paused, the pause menu.
 */
using UnityEngine;
using System.Collections;

public class HelpEZ : MonoBehaviour
{

	public static HelpEZ instance;
	public SpriteText spriteText;
	public UIScrollList scrollList;
	public GameObject Title;
	public GameObject BG;
	bool HelpControlIsActive = false;
	
	void Awake()
	{
		BG.transform.localScale = BG.transform.localScale * 1.5f;
		instance = this;

	}
	
	void Start()
	{
		// The path is relative to a Resources folder and has no extension, as Resources.Load
		// expects.
		string _filePath = ("HelpTexts/" + "Android_HelpTxt");
		TextAsset text = Resources.Load(_filePath) as TextAsset;
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		LoadHelpText(text.text);
		
	}
	
	void Update()
	{
		if (HelpControlIsActive == true)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if(!CONTROLLER.isPaused)
					MainMenuEZ.instance.ShowMainMenu();
				else
					PauseEZ.instance.ShowPauseMenu();
				DisableControls();
				HideHelpMenu();
			}
		}
	}
	
	public void LoadHelpText(string xmlData)
	{
		XMLParser _parser = new XMLParser();
		XMLNode _node = _parser.Parse(xmlData);
		int _index = 0;
		// The parsed tree must hold a 'carrom' element whose first entry contains a list of 'body'
		// children, and that count sizes HelpText. Each body needs 'title' and 'desc' children,
		// and their '_text' entries are read.
		int _numElements = (((_node["carrom"] as System.Collections.ArrayList)[0] as XMLNode)["body"] as System.Collections.ArrayList).Count;
		CONTROLLER.HelpText = new HelpInfo[_numElements];
		for (_index = 0; _index < _numElements; _index++)
		{
			CONTROLLER.HelpText[_index] = new HelpInfo();
			XMLNode _carromNode = (_node["carrom"] as System.Collections.ArrayList)[0] as XMLNode;
			System.Collections.ArrayList _bodies = _carromNode["body"] as System.Collections.ArrayList;
			XMLNode _bodyNode = (_bodies[_index] as XMLNode);
			System.Collections.ArrayList _textList = _bodyNode["title"] as System.Collections.ArrayList;
			XMLNode _textNode = _textList[0] as XMLNode;
			CONTROLLER.HelpText[_index].title = _textNode["_text"] as string;
			_textList = _bodyNode["desc"] as System.Collections.ArrayList;
			_textNode = _textList[0] as XMLNode;
			CONTROLLER.HelpText[_index].desc = _textNode["_text"] as string;
			
		}
		SetTheText();
	}
	
	void SetTheText()
	{
		
		string str = string.Empty;
		for(int i =0; i< CONTROLLER.HelpText.Length; i++)
		{
			// Each entry adds its title, a space, its description and a blank line. For example,
			// two entries give "T1 D1\n\nT2 D2\n\n".
			str = str + CONTROLLER.HelpText[i].title + " " + CONTROLLER.HelpText[i].desc + "\n\n";
		}
		// The text item is found by its full scene path, so renaming or moving that object breaks
		// this lookup.
		GameObject _itemToAdd = GameObject.Find("MenuHolder/EZGUI/03_Help/01_TextItem");
		UIListItemContainer _itemContainer = _itemToAdd.GetComponent<UIListItemContainer>();
		spriteText.Text = str;
		scrollList.InsertItem(_itemContainer, 0);
	}
	
	public void ShowHelpMenu()
	{
		transform.localPosition = CONTROLLER.SHOWPOS;
		HelpControlIsActive = true;
	}
	
	void HideHelpMenu()
	{
		transform.localPosition = CONTROLLER.HIDEPOS;
	}
	
	void DisableControls()
	{
		HelpControlIsActive = false;
	}
	
	public void RePosForAds(bool adRecieved)
	{
		if(adRecieved)
		{
			Title.transform.localPosition = new Vector3(0,300,-0.01f);
		}
		else
		{
			Title.transform.localPosition = new Vector3(0,350,-0.01f);
		}
	}
	

}
