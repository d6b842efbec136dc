/*
 * Choices for fitting content: keep the aspect ratio, a fixed width or a fixed height.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum ContentFitterMode
	{
		AspectRatio,
		FixedWidth,
		FixedHeight
	}
}
