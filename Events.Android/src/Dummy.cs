/*
 * Declares an empty sealed class deriving from Java.Lang.Object, with no members.
 */
namespace Events.Android
{
    sealed class Dummy : Java.Lang.Object
    {
    }
}
