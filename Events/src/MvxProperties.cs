/*
 * Holds one constant naming the Visibility property as a shared string.
 */
namespace Events
{
	public class MvxProperties
	{
		public const string Visibility = "Visibility";
	}
}
