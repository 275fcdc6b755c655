/*
 * Scroll direction, with Stop as the zero default value.
 */
namespace Events.Android.Controls
{
	internal enum ScrollState
	{
		Stop = 0,
		Up,
		Down
	}
}
