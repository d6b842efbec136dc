/*
 * Contract for adjusting a position delta given deltaTime, plus a settable integer PDCOrder.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public interface IPositionDeltaChanger
	{
		UnityEngine.Vector3 AdjustDelta(float deltaTime, UnityEngine.Vector3 originalDelta);

		int PDCOrder { get; set; }
	}
}
