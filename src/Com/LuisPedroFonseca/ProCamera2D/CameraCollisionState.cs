/*
 * Eight collision flags, a V and an H boolean for each of the four corners; a new value starts
 * with all of them false.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
	public struct CameraCollisionState
		{
			public bool	VTopLeft;
			public bool	HTopLeft;
														
			public bool	VTopRight;
			public bool	HTopRight;
														
			public bool	VBottomLeft;
			public bool	HBottomLeft;
														
			public bool	VBottomRight;
			public bool	HBottomRight;
		}
}
