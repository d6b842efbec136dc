/*
 * Contract for a PostMove step taking deltaTime, plus a settable integer PMOrder.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public interface IPostMover
	{
		void PostMove(float deltaTime);

		int PMOrder { get; set; }
	}
}
