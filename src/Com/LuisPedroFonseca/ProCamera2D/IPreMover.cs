/*
 * Contract for a PreMove step taking deltaTime, plus a settable integer PrMOrder.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public interface IPreMover
	{
		void PreMove(float deltaTime);

		int PrMOrder { get; set; }
	}
}
