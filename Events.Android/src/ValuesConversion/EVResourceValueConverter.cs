/*
 * Declares an IResource to Drawable converter that adds no members to its base class.
 */
using Android.Graphics.Drawables;
using Events.EVResource;
using MvvmCross.Platform.Converters;

namespace Events.Android.ValuesConversion
{
    internal sealed class EVResourceValueConverter : MvxValueConverter<IResource, Drawable>
    {
    }
}
