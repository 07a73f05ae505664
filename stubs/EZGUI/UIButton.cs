// Stand-in for the EZGUI plug-in's UIButton, IUIObject and EZValueChangedDelegate. A click is a press and a release of
// the mouse button both over the same button (width x height in the XY plane), seen through an active camera that
// looks along +z; it calls the button's delegate with the button.
using UnityEngine;

public interface IUIObject
{
}

public delegate void EZValueChangedDelegate(IUIObject obj);

public class UIButton : MonoBehaviour, IUIObject
{
	public object Data;
	public float width;
	public float height;
	EZValueChangedDelegate changed;
	bool pressed;

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changed = del;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
			pressed = UnderMouse();
		else if (Input.GetMouseButtonUp(0))
		{
			if (pressed && UnderMouse() && changed != null)
				changed(this);
			pressed = false;
		}
	}

	bool UnderMouse()
	{
		foreach (Camera cam in Camera.allCameras)
		{
			Vector3 forward = cam.transform.forward;
			if (forward.z < 0.999f)
				continue;
			Vector3 p = cam.WorldToScreenPoint(transform.position);
			Vector3 corner = cam.WorldToScreenPoint(transform.position + new Vector3(width / 2, height / 2, 0));
			Vector3 mouse = Input.mousePosition;
			if (p.z > 0 && Mathf.Abs(mouse.x - p.x) <= corner.x - p.x && Mathf.Abs(mouse.y - p.y) <= corner.y - p.y)
				return true;
		}
		return false;
	}
}
