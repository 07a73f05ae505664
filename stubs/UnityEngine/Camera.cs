// Stand-in for the Unity engine's Camera: an orthographic camera that turns screen points into world points and
// back, honouring its rotation. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		// The cameras on active objects.
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> cameras = new List<Camera>();
				foreach (GameObject go in Engine.Objects)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && go.active)
						cameras.Add(cam);
				}
				return cameras.ToArray();
			}
		}

		float unitsPerPixel
		{
			get { return 2 * orthographicSize / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Matrix3 r = transform.worldRotation;
			Vector3 right = r * new Vector3(1, 0, 0), up = r * new Vector3(0, 1, 0), forward = r * new Vector3(0, 0, 1);
			return transform.position
				+ right * ((position.x - Screen.width / 2f) * unitsPerPixel)
				+ up * ((position.y - Screen.height / 2f) * unitsPerPixel)
				+ forward * position.z;
		}

		// x, y in pixels; z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = transform.worldRotation.Transposed() * (position - transform.position);
			return new Vector3(local.x / unitsPerPixel + Screen.width / 2f, local.y / unitsPerPixel + Screen.height / 2f, local.z);
		}
	}
}
