/*
 * Enumerations shared by the camera code: easing curves, followed axes, update loop choice,
 * transition directions and sides, trigger shapes, movement planes, transition shader kinds and
 * rail trigger modes.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum EaseType
	{
		EaseInOut,
		EaseOut,
		EaseIn,
		Linear
	}

	public enum FollowMode
	{
		BothAxis,
		HorizontalAxis,
		VerticalAxis
	}

	public enum UpdateType
	{
		LateUpdate,
		FixedUpdate,
		ManualUpdate
	}

	public enum TransitionFXDirection
	{
		Horizontal,
		Vertical
	}

	public enum TransitionFXSide
	{
		Left,
		Right,
        Up,
        Down
	}

	public enum TriggerShape
	{
		CIRCLE,
		RECTANGLE
	}

	public enum MovementAxis
	{
		XY,
		XZ,
		YZ
	}

    public enum TransitionsFXShaders
    {
        Fade,
        Circle,
        Shutters,
        Wipe,
        Blinds,
        Texture
    }

    public enum TriggerRailsMode
    {
        Disable,
        Enable
    }
}
