/*
 * Looks up an Android typeface by name.
 */
using Android.Graphics;

namespace Events.Android.Services
{
	public interface IAndroidTypefaceManager
	{
		Typeface GetTypeface (string name);
	}
}
