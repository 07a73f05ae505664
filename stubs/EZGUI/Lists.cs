// Stand-in for the EZGUI plug-in's SpriteText (a text on screen), UIScrollList (keeps its items, under its
// transform) and UIListItemContainer (an item of a list). Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text { get; set; }
}

public class UIListItemContainer : MonoBehaviour
{
}

public class UIScrollList : MonoBehaviour
{
	readonly List<UIListItemContainer> items = new List<UIListItemContainer>();

	public void InsertItem(UIListItemContainer item, int position)
	{
		items.Insert(position, item);
		item.transform.parent = transform;
	}
}
