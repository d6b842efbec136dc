/*
 * Contract for replacing a position given deltaTime, plus a settable integer POOrder.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public interface IPositionOverrider
	{
		UnityEngine.Vector3 OverridePosition(float deltaTime, UnityEngine.Vector3 originalPosition);

		int POOrder { get; set; }
	}
}
