// Stand-in for the HOTween tweening library: the enums that the path movers are set up with.
namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseInSine, EaseOutSine, EaseInOutSine, EaseInQuad, EaseOutQuad, EaseInOutQuad, EaseInCubic, EaseOutCubic, EaseInOutCubic, AnimationCurve }

	[System.Flags]
	public enum Axis { None = 0, X = 2, Y = 4, Z = 8, W = 16 }

	public enum PathType { Linear, Curved }
}
