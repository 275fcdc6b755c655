/*
 * Shows a toast-like banner built from an AlertDialog on the current activity: a title, plus a
 * background color and an icon chosen by the toast type. The window ignores focus and touches and
 * does not dim the screen. It stretches across the bottom of the screen and closes itself after
 * five seconds.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Events.Presentation;
using MvvmCross.Platform.Droid.Platform;
using Java.Lang;
using Android.Content;
using Color = Android.Graphics.Color;
using Android.App;

namespace Events.Android.PlatformBridge.Alert
{
    internal sealed class ToastPresenter: MvxAndroidTask
    {
        private readonly string _title;
		private readonly ToastType _messageType;

        /// <summary>
        /// The static constructor fills this once with entries for Fail, Routine and Success; any
        /// other ToastType value throws on lookup in ShowOnActivity.
        /// </summary>
        private static readonly Dictionary<ToastType, Color> _colorByTypeMap = new Dictionary<ToastType, Color>();
        private static readonly Dictionary<ToastType, int> _iconByTypeMap = new Dictionary<ToastType, int>();

        public ToastPresenter(string title, ToastType messageType)
        {
            this._title = title;
			this._messageType = messageType;
        }

        static ToastPresenter()
        {
			_colorByTypeMap.Add(ToastType.Fail,Color.Rgb(250, 106, 77));
			_colorByTypeMap.Add(ToastType.Routine, Color.Rgb(51, 149, 255));
			_colorByTypeMap.Add(ToastType.Success, Color.Rgb(46, 184, 120));

			_iconByTypeMap.Add(ToastType.Fail,Resource.Drawable.ic_error_white_24dp);
			_iconByTypeMap.Add(ToastType.Routine, Resource.Drawable.ic_info_white_24dp);
			_iconByTypeMap.Add(ToastType.Success, Resource.Drawable.ic_check_circle_white_24dp);
		}

        public void ShowToast()
        {
            DoOnActivity(this.ShowOnActivity, true);
        }

        private void ShowOnActivity(Activity activity)
        {
            var builder = new AlertDialog.Builder(activity,Resource.Style.ToastTheme);
            builder.SetCancelable(true);
            var view = activity.LayoutInflater.Inflate(Resource.Layout.toast_layout, null);
            view.FindViewById<TextView>(Resource.Id.alert_title).Text = this._title;
            view.SetBackgroundColor(_colorByTypeMap[this._messageType]);
            view.FindViewById<ImageView>(Resource.Id.imageView2).SetBackgroundResource(_iconByTypeMap[this._messageType]);

            AlertDialog toast = null;
            toast = builder.Create();
            // Making the window not focusable and not touchable lets keys and taps reach the
            // activity underneath while the banner is visible.
            toast.Window.SetFlags(WindowManagerFlags.NotFocusable, WindowManagerFlags.NotFocusable);
            toast.Window.SetFlags(WindowManagerFlags.NotTouchable, WindowManagerFlags.NotTouchable);
            toast.Window.ClearFlags(WindowManagerFlags.DimBehind);
            toast.Show();
            toast.SetContentView(view);
            // The window's current attributes are copied and only size, position and margins
            // change, so the flags set above are kept.
            var lp = new WindowManagerLayoutParams();
            lp.CopyFrom(toast.Window.Attributes);
            lp.Width = WindowManagerLayoutParams.MatchParent;
            lp.Height = WindowManagerLayoutParams.WrapContent;
            lp.Gravity = GravityFlags.Bottom;
            lp.HorizontalMargin = 0;
            lp.VerticalMargin = 0;
            lp.X = 0;
            lp.Y = 0;
            toast.Window.Attributes = lp;

            using (Handler handler = new Handler(activity.MainLooper))
            {
                // Dismiss is posted to the activity's main looper with a delay of 5000 ms.
                handler.PostDelayed(toast.Dismiss, 5000L);
            }
        }
    }
}
