// Stand-in for Mono.Android's Android.Views ViewTreeObserver, ViewPropertyAnimator and gravity.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Animation;
using Android.Runtime;

namespace Android.Views
{
	/// <summary>A window's observer of its view tree; a view outside a window has a floating one that is
	/// merged into the window's (and dies) when the view is attached.</summary>
	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		readonly List<IOnGlobalLayoutListener> globalLayoutListeners = new List<IOnGlobalLayoutListener> ();
		EventHandler globalLayout;

		internal ViewTreeObserver () { }
		ViewTreeObserver (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public bool IsAlive { get; private set; } = true;

		void CheckIsAlive ()
		{
			if (!IsAlive)
				throw new Java.Lang.IllegalStateException ("This ViewTreeObserver is not alive, call getViewTreeObserver() again");
		}

		internal void Merge (ViewTreeObserver observer)
		{
			globalLayoutListeners.AddRange (observer.globalLayoutListeners);
			globalLayout += observer.globalLayout;
			observer.IsAlive = false;
		}

		public void AddOnGlobalLayoutListener (IOnGlobalLayoutListener listener) { CheckIsAlive (); globalLayoutListeners.Add (listener); }
		public void RemoveOnGlobalLayoutListener (IOnGlobalLayoutListener victim) { CheckIsAlive (); globalLayoutListeners.Remove (victim); }
		public void RemoveGlobalOnLayoutListener (IOnGlobalLayoutListener victim) => RemoveOnGlobalLayoutListener (victim);
		/// <summary>
		/// Adding to this event skips the alive check, and its handlers run after all listeners. In
		/// Mono.Android the event registers a listener through AddOnGlobalLayoutListener, so it
		/// throws IllegalStateException on a dead observer and runs in the order added.
		/// </summary>
		public event EventHandler GlobalLayout { add { globalLayout += value; } remove { globalLayout -= value; } }

		public void DispatchOnGlobalLayout ()
		{
			foreach (var l in globalLayoutListeners.ToArray ())
				l.OnGlobalLayout ();
			globalLayout?.Invoke (this, EventArgs.Empty);
		}

		public interface IOnGlobalLayoutListener : IJavaObject
		{
			void OnGlobalLayout ();
		}
	}


	/// <summary>Animates view properties; the animation runs to its end at once, on the main thread
	/// after Start (start and end actions and the listener are called as the animation would).</summary>
	[Register ("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
	public class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		readonly List<Action<View>> changes = new List<Action<View>> ();
		Action startAction, endAction;
		Animator.IAnimatorListener listener;
		ValueAnimator.IAnimatorUpdateListener updateListener;
		TaskCompletionSource<bool> completion;

		internal ViewPropertyAnimator (View view) { this.view = view; }
		protected ViewPropertyAnimator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public long Duration { get; private set; } = 300;
		public long StartDelay { get; private set; }
		public ITimeInterpolator Interpolator { get; private set; }

		ViewPropertyAnimator Change (Action<View> change)
		{
			changes.Add (change);
			if (changes.Count == 1)
				Android.Host.Device.Post (Run);
			return this;
		}

		public ViewPropertyAnimator Alpha (float value) => Change (v => v.Alpha = value);
		public ViewPropertyAnimator AlphaBy (float value) => Change (v => v.Alpha += value);
		public ViewPropertyAnimator TranslationX (float value) => Change (v => v.TranslationX = value);
		public ViewPropertyAnimator TranslationXBy (float value) => Change (v => v.TranslationX += value);
		public ViewPropertyAnimator TranslationY (float value) => Change (v => v.TranslationY = value);
		public ViewPropertyAnimator TranslationYBy (float value) => Change (v => v.TranslationY += value);
		public ViewPropertyAnimator TranslationZ (float value) => Change (v => v.TranslationZ = value);
		public ViewPropertyAnimator X (float value) => Change (v => v.X = value);
		public ViewPropertyAnimator XBy (float value) => Change (v => v.X += value);
		public ViewPropertyAnimator Y (float value) => Change (v => v.Y = value);
		public ViewPropertyAnimator YBy (float value) => Change (v => v.Y += value);
		public ViewPropertyAnimator ScaleX (float value) => Change (v => v.ScaleX = value);
		public ViewPropertyAnimator ScaleXBy (float value) => Change (v => v.ScaleX += value);
		public ViewPropertyAnimator ScaleY (float value) => Change (v => v.ScaleY = value);
		public ViewPropertyAnimator ScaleYBy (float value) => Change (v => v.ScaleY += value);
		public ViewPropertyAnimator Rotation (float value) => Change (v => v.Rotation = value);
		public ViewPropertyAnimator RotationBy (float value) => Change (v => v.Rotation += value);
		public ViewPropertyAnimator RotationX (float value) => Change (v => v.RotationX = value);
		public ViewPropertyAnimator RotationY (float value) => Change (v => v.RotationY = value);

		public ViewPropertyAnimator SetDuration (long duration) { Duration = duration; return this; }
		public ViewPropertyAnimator SetStartDelay (long startDelay) { StartDelay = startDelay; return this; }
		public ViewPropertyAnimator SetInterpolator (ITimeInterpolator interpolator) { Interpolator = interpolator; return this; }
		public ViewPropertyAnimator SetListener (Animator.IAnimatorListener listener) { this.listener = listener; return this; }
		public ViewPropertyAnimator SetUpdateListener (ValueAnimator.IAnimatorUpdateListener listener) { updateListener = listener; return this; }
		public ViewPropertyAnimator WithStartAction (Action runnable) { startAction = runnable; return this; }
		public ViewPropertyAnimator WithStartAction (Java.Lang.IRunnable runnable) { startAction = runnable.Run; return this; }
		public ViewPropertyAnimator WithEndAction (Action runnable) { endAction = runnable; return this; }
		public ViewPropertyAnimator WithEndAction (Java.Lang.IRunnable runnable) { endAction = runnable.Run; return this; }
		public ViewPropertyAnimator WithLayer () => this;

		/// <summary>The run is posted when the first property is set; Start only confirms it.</summary>
		public void Start () { }

		/// <summary>Starts the animation and completes when it has ended.</summary>
		public Task StartAsync ()
		{
			var tcs = completion ?? (completion = new TaskCompletionSource<bool> ());
			Start ();
			return tcs.Task;
		}

		public void Cancel ()
		{
			if (changes.Count == 0)
				return;
			changes.Clear ();
			var l = listener;
			Reset ();
			l?.OnAnimationCancel (null);
		}

		void Run ()
		{
			if (changes.Count == 0)
				return;
			var run = changes.ToArray ();
			Action start = startAction, end = endAction;
			var l = listener;
			var u = updateListener;
			var done = completion;
			Reset ();
			start?.Invoke ();
			// Start, update, end and cancel callbacks get null here. Android passes the
			// ValueAnimator that runs the animation.
			l?.OnAnimationStart (null);
			foreach (var change in run)
				change (view);
			u?.OnAnimationUpdate (null);
			l?.OnAnimationEnd (null);
			end?.Invoke ();
			done?.TrySetResult (true);
		}

		void Reset ()
		{
			changes.Clear ();
			startAction = endAction = null;
			completion = null;
		}
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0, AxisSpecified = 1, AxisPullBefore = 2, AxisPullAfter = 4, AxisClip = 8, AxisXShift = 0, AxisYShift = 4,
		Top = 48, Bottom = 80, Left = 3, Right = 5, CenterVertical = 16, FillVertical = 112, CenterHorizontal = 1,
		FillHorizontal = 7, Center = 17, Fill = 119, ClipVertical = 128, ClipHorizontal = 8, RelativeLayoutDirection = 8388608,
		HorizontalGravityMask = 7, VerticalGravityMask = 112, DisplayClipVertical = 268435456, DisplayClipHorizontal = 16777216,
		Start = 8388611, End = 8388613, RelativeHorizontalGravityMask = 8388615,
	}

	[Register ("android/view/Gravity", DoNotGenerateAcw = true)]
	public class Gravity : Java.Lang.Object
	{
		public Gravity () { }
		protected Gravity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static bool IsVertical (GravityFlags gravity) => gravity > 0 && (gravity & GravityFlags.VerticalGravityMask) != 0;
		public static bool IsHorizontal (GravityFlags gravity) => gravity > 0 && (gravity & GravityFlags.RelativeHorizontalGravityMask) != 0;
		/// <summary>
		/// layoutDirection is ignored and only the relative bit is cleared. Start (8388611) becomes
		/// Left (3) and End (8388613) becomes Right (5) in every direction, unlike Android, which
		/// maps Start to Right for right-to-left layouts.
		/// </summary>
		public static GravityFlags GetAbsoluteGravity (GravityFlags gravity, int layoutDirection)
			=> (gravity & GravityFlags.RelativeLayoutDirection) == 0 ? gravity : gravity & ~GravityFlags.RelativeLayoutDirection;
	}
}
