/*
 * Holds only a nested event-args type that carries the position of a changed selection.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace Events.Android.Controls
{
    [Obsolete("ColoredSpinner not used anymore. Only event args used.")]
    public static class ColoredSpinner
    {
        public sealed class SelectedItemChangedEventArgs : EventArgs
        {
            public SelectedItemChangedEventArgs(int position)
            {
                this.Position = position;
            }

            /// <summary>
            /// With a private setter, outside code can read the position but cannot change it after
            /// the args are built.
            /// </summary>
            public int Position { get; private set; }
        }
    }
}
