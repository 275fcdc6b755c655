/*
 * A title view for a track that, during prerendering, paints a color box with the color carried by
 * the node's model; its Render, Update and Setup members do no work of their own here.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Events.Domain;
using Events.ViewModels;
using Android.Graphics;
using Android.Runtime;

namespace Events.Android.Controls
{
    public sealed class TrackTitleView : ScheduledEventView
    {
        View _colorBox;
        #region Boilerplate

        /// <summary>
        /// Handle-based constructor the Xamarin.Android runtime uses when wrapping an existing Java
        /// instance.
        /// </summary>
        public TrackTitleView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public TrackTitleView(Context context)
            : base(context)
        {
        }

        public TrackTitleView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TrackTitleView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        #endregion

        public override IRender Render(Cirrious.MvvmCross.ViewModels.MvxViewModel model)
        {
            // Callers always get null from this view.
            return null;
        }

        public override void Update(IRender render)
        {
        }

        private View ColorBox
        {
            get
            {
                return _colorBox;
            }
        }

        public override void Prerender(Node node)
        {
            base.Prerender(node);
            // Runs after the base prerender step, and the cast requires NativeColorObject to hold
            // an Android Graphics Color value.
            this.ColorBox.SetBackgroundColor((Color)node.Model.NativeColorObject);
        }

        public void Setup(NewTrackViewModel model)
        {
        }
    }
}
