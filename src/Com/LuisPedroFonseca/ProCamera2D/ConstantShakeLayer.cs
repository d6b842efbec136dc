/*
 * One serializable shake layer: a Vector2 frequency range held to 0.001–10 and three axis
 * amplitudes held to 0–100 in the Inspector.
 */
using System;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
	[System.Serializable] public struct ConstantShakeLayer
	{

		[MinMaxSlider(0.001f, 10f)]
		public Vector2 Frequency;

		[Range(0f, 100f)]
		public float AmplitudeHorizontal;

		[Range(0f, 100f)]
		public float AmplitudeVertical;

		[Range(0f, 100f)]
		public float AmplitudeDepth;
	}
}
