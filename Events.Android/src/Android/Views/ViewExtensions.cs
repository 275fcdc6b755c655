/*
 * Extension helpers for Android views: version-dependent listener removal and background setting,
 * one-shot global-layout callbacks, child enumeration, visibility toggling and fading, margin
 * reads, a fluent layout-params editor, and rendering a view into a bitmap. The one-shot callback
 * wraps the action in a listener that unregisters itself through SafeRemoveOnGlobalLayoutListener
 * before running it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Views;
using Events.Android.Misc.Graphics;
using Events.Android.Utils;

namespace Android.Views
{
	static class ViewExtensions
	{
		public static void SafeRemoveOnGlobalLayoutListener (this ViewTreeObserver self, ViewTreeObserver.IOnGlobalLayoutListener listener)
		{
			// A dead observer can no longer be changed, so removal is skipped then instead of
			// failing.
			if (self.IsAlive)
			{
				//only deprecated method in 16+ (https://developer.android.com/reference/android/view/ViewTreeObserver.html#removeGlobalOnLayoutListener(android.view.ViewTreeObserver.OnGlobalLayoutListener))
				if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.JellyBean)
				{
					self.RemoveGlobalOnLayoutListener (listener);
				}
				else
				{
					self.RemoveOnGlobalLayoutListener (listener);
				}
			}
		}

		public static void SetBackground(this View self, Android.Graphics.Drawables.Drawable background)
		{
			//only deprecated method in 16+ (https://developer.android.com/reference/android/view/View.html#setBackground(android.graphics.drawable.Drawable))
			if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.JellyBean)
			{
				self.SetBackgroundDrawable(background);
			}
			else
			{
				self.Background = background;
			}
		}

		public static void AddOnGlobalLayoutAction (this View self, Action action)
		{
			// The observer is fetched again when the listener fires, because the instance read now
			// may no longer be alive by then.
			self.ViewTreeObserver.AddOnGlobalLayoutListener (new OnGlobalLayoutListenerImpl (() => self.ViewTreeObserver, action));
		}

		public static void AddOnGlobalLayoutAction<T>(this T self, Action<T> action) where T:View
		{
			self.AddOnGlobalLayoutAction (() => action (self));
		}

		public static IEnumerable<View> Children (this ViewGroup self)
		{
			for (var i = 0; i < self.ChildCount; i++)
			{
				yield return self.GetChildAt (i);
			}
		}

		public static void RemoveFromParent(this View view)
		{
			var parent = view.Parent as ViewGroup;
			if (parent == null)
			{
				throw new InvalidOperationException ("RemoveFromParent: view parent is null or its type != ViewGroup");
			}

			parent.RemoveView (view);
		}

		public static void ToggleVisibility(this View @this)
		{
			if (@this == null)
			{
				throw new ArgumentNullException ("this");
			}

			// Both Gone and Invisible become Visible; only Visible becomes Gone.
			if (@this.Visibility == ViewStates.Visible)
			{
				@this.Visibility = ViewStates.Gone;
			}
			else
			{
				@this.Visibility = ViewStates.Visible;
			}
		}

		public static ViewMargins Margins (this View self)
		{
			var layoutParams = self.LayoutParameters as ViewGroup.MarginLayoutParams;

			// Margins only exist on MarginLayoutParams; any other params type, or none, gives
			// ViewMargins.Empty.
			if (layoutParams != null)
			{
				return new ViewMargins (layoutParams.LeftMargin, layoutParams.TopMargin, layoutParams.RightMargin, layoutParams.BottomMargin);
			}
			else
			{
				return ViewMargins.Empty;
			}
		}

		/// <summary>
		/// Edits a view's existing layout params in place and assigns them back on Apply; TParams
		/// must match the params' real type, otherwise the cast gives null and the update calls
		/// throw.
		/// </summary>
		sealed class LayoutParamsUpdate<TParams>: ILayoutParamsUpdate
			where TParams : ViewGroup.LayoutParams
		{
			readonly View _view;
			readonly TParams _params;

			public LayoutParamsUpdate(View view)
			{
				_view = view;
				_params = _view.LayoutParameters as TParams;
			}

			public ILayoutParamsUpdate UpdateHeight(int height)
			{
				_params.Height = height;
				return this;
			}

			public ILayoutParamsUpdate UpdateWidth(int width)
			{
				_params.Width = width;
				return this;
			}

			public void Apply ()
			{
				// Assigning the params back makes the view request a new layout; editing them
				// alone does not.
				_view.LayoutParameters = _params;
			}
		}

		class OnGlobalLayoutListenerImpl : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
		{
			readonly Action _action;
			readonly Func<ViewTreeObserver> _observerFactory;

			public OnGlobalLayoutListenerImpl(Func<ViewTreeObserver> observerFactory, Action action)
			{
				_action = action;
				_observerFactory = observerFactory;
			}

			public void OnGlobalLayout ()
			{
				// Removing itself first makes the action run once per registration, even though
				// global layout fires many times.
				_observerFactory().SafeRemoveOnGlobalLayoutListener (this);
				_action ();
			}
		}
		public interface ILayoutParamsUpdate
		{
			ILayoutParamsUpdate UpdateWidth(int width);
			ILayoutParamsUpdate UpdateHeight(int height);
			void Apply();
		}

		public static ILayoutParamsUpdate UpdateParams<TParams>(this View self)
			where TParams: ViewGroup.LayoutParams
		{
			return new LayoutParamsUpdate<TParams> (self);
		}

		public static ViewGroup ParentView(this View self)
		{
			return (ViewGroup)self.Parent;
		}

		public static async Task AnimateVisibility (this View self, ViewStates visibility, long durationMs = 100)
		{
			// Starting alpha follows the current visibility, so a hidden view fades in from 0 and
			// a visible one fades out from 1; it is made visible first so the fade can be seen.
			self.Alpha = self.Visibility == ViewStates.Visible ? 1 : 0;
			self.Visibility = ViewStates.Visible;

			// ConfigureAwait(true) resumes on the caller's context, so the final visibility is set
			// there; e.g. Gone on a visible view fades 1 to 0 over 100 ms, then sets Gone.
			await self.Animate ().Alpha (visibility == ViewStates.Visible ? 1 : 0)
				.SetDuration (durationMs)
				.StartAsync ().ConfigureAwait (true);

			self.ClearAnimation ();
			self.Visibility = visibility;
		}

		public static Bitmap ToBitmap(this View self, Android.Util.Size constraints = null)
		{
			if (constraints == null)
			{
				// Without constraints the view is measured at its desired size; with them, its
				// width and height are capped at the given values.
				self.Measure (MeasureSpecStruct.Unspecified, MeasureSpecStruct.Unspecified);
			}
			else
			{
				self.Measure (
					widthMeasureSpec: MeasureSpecStruct.AtMost (constraints.Width), 
					heightMeasureSpec: MeasureSpecStruct.AtMost (constraints.Height));
			}

			var viewWidth = self.MeasuredWidth;
			var viewHeight = self.MeasuredHeight;

			self.Layout (0, 0, viewWidth, viewHeight);

			// The caller receives the bitmap and its pixel memory; only the canvas is disposed
			// here.
			var bitmap = Bitmap.CreateBitmap (viewWidth, viewHeight, Bitmap.Config.Argb8888);
			using (Canvas canvas = new Canvas (bitmap))
			{
				self.Draw (canvas);
			}

			return bitmap;
		}
	}
}
