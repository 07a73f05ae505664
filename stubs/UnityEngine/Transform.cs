// Stand-in for the Unity engine's Transform: a parent/children hierarchy in which a child's world position follows
// its parents' position, rotation and scale. Setting position or parent keeps the world position.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPos;
		Vector3 localScl = new Vector3(1, 1, 1);
		Matrix3 localRot = Matrix3.identity;

		// the local-to-world mapping, worked out again after a change here or above
		bool dirty = true;
		Matrix3 toWorld, toLocal, rotation;
		Vector3 origin;

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; Changed(); }
		}

		public Vector3 localScale
		{
			get { return localScl; }
			set { localScl = value; Changed(); }
		}

		public Vector3 position
		{
			get { Refresh(); return origin; }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		// Euler angles in degrees, applied as Unity does: about z, then x, then y.
		public Vector3 eulerAngles
		{
			// Only a setter here, while Unity's eulerAngles can also be read back.
			set
			{
				localRot = parentTransform == null ? Matrix3.Euler(value) : parentTransform.worldRotation.Transposed() * Matrix3.Euler(value);
				Changed();
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			// This keeps the world position and rotation but leaves localScale as it was, so a
			// scaled new parent changes the world scale; Unity's parent setter also keeps the
			// world scale where it can.
			set
			{
				Vector3 world = position;
				Matrix3 turned = worldRotation;
				SetParentLocal(value);
				localRot = value == null ? turned : value.worldRotation.Transposed() * turned;
				position = world;
			}
		}

		internal Matrix3 worldRotation
		{
			get { Refresh(); return rotation; }
		}

		// The world direction this transform looks along (its local +z).
		internal Vector3 forward
		{
			get { return worldRotation * new Vector3(0, 0, 1); }
		}

		internal Vector3 TransformPoint(Vector3 point)
		{
			Refresh();
			return toWorld * point + origin;
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Refresh();
			return toLocal * (point - origin);
		}

		internal void SetParentLocal(Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			Changed();
		}

		internal void CopyLocal(Transform other)
		{
			localPos = other.localPos;
			localScl = other.localScl;
			localRot = other.localRot;
			Changed();
		}

		void Changed()
		{
			if (dirty)
				return;	// its children are dirty already
			dirty = true;
			foreach (Transform child in children)
				child.Changed();
		}

		void Refresh()
		{
			if (!dirty)
				return;
			Matrix3 local = localRot * Matrix3.Scale(localScl);
			if (parentTransform == null)
			{
				toWorld = local;
				rotation = localRot;
				origin = localPos;
			}
			else
			{
				parentTransform.Refresh();
				toWorld = parentTransform.toWorld * local;
				rotation = parentTransform.rotation * localRot;
				origin = parentTransform.toWorld * localPos + parentTransform.origin;
			}
			toLocal = toWorld.Inverse();
			dirty = false;
		}
	}

	// A 3x3 matrix, rows first.
	internal struct Matrix3
	{
		float m00, m01, m02, m10, m11, m12, m20, m21, m22;

		public static readonly Matrix3 identity = Scale(new Vector3(1, 1, 1));

		public static Matrix3 Scale(Vector3 s)
		{
			return new Matrix3 { m00 = s.x, m11 = s.y, m22 = s.z };
		}

		public static Matrix3 Euler(Vector3 degrees)
		{
			float x = degrees.x * Mathf.Deg2Rad, y = degrees.y * Mathf.Deg2Rad, z = degrees.z * Mathf.Deg2Rad;
			Matrix3 rx = new Matrix3 { m00 = 1, m11 = Mathf.Cos(x), m12 = -Mathf.Sin(x), m21 = Mathf.Sin(x), m22 = Mathf.Cos(x) };
			Matrix3 ry = new Matrix3 { m00 = Mathf.Cos(y), m02 = Mathf.Sin(y), m11 = 1, m20 = -Mathf.Sin(y), m22 = Mathf.Cos(y) };
			Matrix3 rz = new Matrix3 { m00 = Mathf.Cos(z), m01 = -Mathf.Sin(z), m10 = Mathf.Sin(z), m11 = Mathf.Cos(z), m22 = 1 };
			return ry * rx * rz;
		}

		// the inverse of a rotation
		public Matrix3 Transposed()
		{
			return new Matrix3 { m00 = m00, m01 = m10, m02 = m20, m10 = m01, m11 = m11, m12 = m21, m20 = m02, m21 = m12, m22 = m22 };
		}

		public Matrix3 Inverse()
		{
			float c00 = m11 * m22 - m12 * m21, c01 = m12 * m20 - m10 * m22, c02 = m10 * m21 - m11 * m20;
			float d = 1 / (m00 * c00 + m01 * c01 + m02 * c02);
			return new Matrix3
			{
				m00 = c00 * d, m01 = (m02 * m21 - m01 * m22) * d, m02 = (m01 * m12 - m02 * m11) * d,
				m10 = c01 * d, m11 = (m00 * m22 - m02 * m20) * d, m12 = (m02 * m10 - m00 * m12) * d,
				m20 = c02 * d, m21 = (m01 * m20 - m00 * m21) * d, m22 = (m00 * m11 - m01 * m10) * d,
			};
		}

		public static Matrix3 operator *(Matrix3 a, Matrix3 b)
		{
			return new Matrix3
			{
				m00 = a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20,
				m01 = a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21,
				m02 = a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22,
				m10 = a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20,
				m11 = a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21,
				m12 = a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22,
				m20 = a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20,
				m21 = a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21,
				m22 = a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22,
			};
		}

		public static Vector3 operator *(Matrix3 r, Vector3 v)
		{
			return new Vector3(r.m00 * v.x + r.m01 * v.y + r.m02 * v.z, r.m10 * v.x + r.m11 * v.y + r.m12 * v.z, r.m20 * v.x + r.m21 * v.y + r.m22 * v.z);
		}
	}
}
