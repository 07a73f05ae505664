/*
 * Plain data holder with no behaviour: a GameObject clip, type and coinStatus strings, hole timing
 * and position, and a menu position. The field m starts at 1.
 */
using UnityEngine;

public class CoinInfo
{
	public GameObject clip;
	public string type;
	public float r;
	public Vector2 p0;
	public Vector2 p1;
	public float vx;
	public float vy;
	public float len;
	public float dx;
	public float dy;
	public float rx;
	public float ry;
	public float lx;
	public float ly;
	public float m = 1;
	
	public string coinStatus;
	public float coinOnHoleTime = 0;
	public Vector3 holePosition;
	
	public Vector2 menuPosition;
}
