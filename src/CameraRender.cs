/*
 * Sets the orthographic camera size to half the longer screen side. It also stores in CONTROLLER
 * the ratios of screen width and height to the default size, with the smaller ratio as
 * MinScaleRatio and the larger as MaxScaleRatio.
 */
using UnityEngine;

public class CameraRender : MonoBehaviour
{
	//Vertical Camera Height
	int CameraHeight;

	// Use this for initialization
	void Awake()
	{
		if (Screen.width > Screen.height)
			SetCameraHeight(Screen.width / 2);
		else
			SetCameraHeight(Screen.height / 2);
	}

	void SetCameraHeight(int value)
	{
		CameraHeight = value;

		CONTROLLER.WidthRatio = Screen.width / CONTROLLER.DefaultWidth;
		CONTROLLER.HeightRatio = Screen.height / CONTROLLER.DefaultHeight;

		if (CONTROLLER.HeightRatio > CONTROLLER.WidthRatio)
		{
			CONTROLLER.MinScaleRatio = CONTROLLER.WidthRatio;
			CONTROLLER.MaxScaleRatio = CONTROLLER.HeightRatio;
		}
		else
		{
			CONTROLLER.MinScaleRatio = CONTROLLER.HeightRatio;
			CONTROLLER.MaxScaleRatio = CONTROLLER.WidthRatio;
		}

		SetHeight();
	}

	void SetHeight()
	{
		camera.orthographicSize = CameraHeight;
	}

}
