/*
 * Four corner points, top and bottom, left and right, each stored as a Vector3.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
	public struct RaycastOrigins
	{
		public Vector3 TopRight;

		public Vector3 TopLeft;

		public Vector3 BottomRight;

		public Vector3 BottomLeft;
	}
}
