/*
 * Converts between the domain NodeRect and the Android graphics Rect by copying the four edges,
 * Left, Top, Right and Bottom, field by field in each direction.
 */
using Android.Graphics;
using Android.Views;
using Events.Domain;

namespace Events.Android
{
    public static class RectExtensions
    {
        public static Rect ToRect(this NodeRect nodeRect)
        {
            return new Rect
            {
                Bottom = nodeRect.Bottom,
                Left = nodeRect.Left,
                Right = nodeRect.Right,
                Top = nodeRect.Top
            };
        }

        public static NodeRect ToNodeRect(this Rect rect)
        {
            return new NodeRect
            {
                Bottom = rect.Bottom,
                Left = rect.Left,
                Right = rect.Right,
                Top = rect.Top
            };
        }
    }
}
