/*
 * Mutable pair of vertical and horizontal scroll offsets; both default to zero.
 */
namespace Events.Android.Utils
{
	public struct ScrollOrigin
	{
		public int Vertical;
		public int Horizontal;
	}
}
