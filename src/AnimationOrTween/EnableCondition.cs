/*
 * Three enable options numbered zero to two, DoNothing being the default.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}
}
