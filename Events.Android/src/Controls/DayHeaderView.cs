/*
 * Defines a day-header view that builds on ScheduledEventView and holds a title string and a
 * TextView reference. All four constructors, including the handle-based one used when a wrapper is
 * created for an existing Java object, funnel into the same Init step. Render, Update, Init and
 * SetTitle have empty bodies here. Dispose releases the TextView wrapper before handing off to the
 * base class.
 */
namespace Events.Android.Controls
{
    using System;

    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Util;
    using global::Android.Widget;

    using Cirrious.MvvmCross.ViewModels;
    using Events.Android.Misc;

    public sealed class DayHeaderView : ScheduledEventView
    {
        private const string LTAG = "DayHeaderView";

        private string _dayHeaderTitle;

        private TextView _dayHeaderView;

        /// <summary>
        /// Handle-based constructor; ownership of the Java reference follows the given
        /// JniHandleOwnership value.
        /// </summary>
        public DayHeaderView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Init();
        }

        public DayHeaderView(Context context)
            : base(context)
        {
            Init();
        }

        public DayHeaderView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        public DayHeaderView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Init();
        }

        private void Init()
        {
        }

        public override IRender Render(MvxViewModel model)
        {
            return null;
        }

        public override void Update(IRender render)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The TextView wrapper is released only on an explicit dispose, not from the finalizer
            // path; clearing the field makes a repeated Dispose skip it.
            if (disposing && _dayHeaderView != null)
            {
                _dayHeaderView.Dispose();
                _dayHeaderView = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The getter returns the backing field, and every assignment is routed through SetTitle.
        /// </summary>
        public string DayHeaderTitle
        {
            get
            {
                return _dayHeaderTitle;
            }

            set
            {
                SetTitle(value);
            }
        }

        private void SetTitle(string title)
        {
        }

        /// <summary>
        /// Moves the header TextView horizontally to the given x; the _dayHeaderView field must be
        /// set before this is called.
        /// </summary>
        public void UpdateTitlePosition(float x)
        {
            _dayHeaderView.SetX(x);
        }
    }
}
