/*
 * Holds two 2D points as pairs of floats, (vx1, vy1) and (vx2, vy2).
 */
using UnityEngine;

public struct Projection {

	public float	vx1, vy1;
	public float	vx2, vy2;

}
