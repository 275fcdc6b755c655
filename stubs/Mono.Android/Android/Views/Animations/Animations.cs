// Stand-in for Mono.Android's Android.Views.Animations: view animations run to their end at once
// (posted to the main thread after StartAnimation); interpolators compute their real curves.
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Views.Animations
{
	public enum RepeatMode { Restart = 1, Reverse = 2 }

	public interface IInterpolator : ITimeInterpolator { }

	[Register ("android/view/animation/Transformation", DoNotGenerateAcw = true)]
	public class Transformation : Java.Lang.Object
	{
		public Transformation () { }
		protected Transformation (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public float Alpha { get; set; } = 1f;
		public Matrix Matrix { get; } = new Matrix ();
		public void Clear ()
		{
			Alpha = 1f;
			Matrix.Reset ();
		}
	}

	[Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
	public abstract class Animation : Java.Lang.Object
	{
		public const int Infinite = -1;
		IAnimationListener listener;
		bool canceled;

		protected Animation () { }
		protected Animation (Context context, IAttributeSet attrs) { }
		protected Animation (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual long Duration { get; set; }
		public virtual long StartOffset { get; set; }
		public virtual int RepeatCount { get; set; }
		public virtual RepeatMode RepeatMode { get; set; } = RepeatMode.Restart;
		public virtual bool FillAfter { get; set; }
		public virtual bool FillBefore { get; set; } = true;
		public virtual bool FillEnabled { get; set; }
		public virtual IInterpolator Interpolator { get; set; } = new AccelerateDecelerateInterpolator ();
		public bool HasStarted { get; private set; }
		public bool HasEnded { get; private set; }
		/// <summary>
		/// This stub leaves the body empty, so the interpolator stays as it was, unlike Android,
		/// which loads the interpolator resource that resID names.
		/// </summary>
		public virtual void SetInterpolator (Context context, int resID) { }
		public void SetAnimationListener (IAnimationListener listener) => this.listener = listener;

		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		public virtual void Initialize (int width, int height, int parentWidth, int parentHeight) => IsInitialized = true;
		public bool IsInitialized { get; private set; }
		public virtual void Start () { HasStarted = false; HasEnded = false; canceled = false; }
		public virtual void StartNow () => Start ();
		public virtual void Reset () { HasStarted = false; HasEnded = false; }
		public virtual void Cancel ()
		{
			if (HasStarted && !HasEnded) {
				canceled = true;
				End ();
			}
		}

		protected virtual void ApplyTransformation (float interpolatedTime, Transformation t) { }

		/// <summary>
		/// This stub always applies the end state and returns false, unlike Android, which works
		/// out progress from currentTime, StartOffset and Duration and returns true while frames
		/// remain.
		/// </summary>
		public virtual bool GetTransformation (long currentTime, Transformation outTransformation)
		{
			ApplyTransformation (Interpolator?.GetInterpolation (1f) ?? 1f, outTransformation);
			return false;
		}

		// Runs the animation on a view: started, transformed at its end and ended (an infinitely
		// repeating one stays started).
		internal void RunOn (View view)
		{
			Start ();
			Android.Host.Device.Post (() => {
				if (canceled || view.Animation != this)
					return;
				if (!IsInitialized)
					Initialize (view.Width, view.Height, (view.Parent as View)?.Width ?? view.Width, (view.Parent as View)?.Height ?? view.Height);
				HasStarted = true;
				listener?.OnAnimationStart (this);
				AnimationStart?.Invoke (this, new AnimationStartEventArgs (this));
				var t = new Transformation ();
				// Only the final transformation is applied, all at once; Android draws frames
				// across Duration, while here a finite RepeatCount ends after one pass and
				// OnAnimationRepeat is never called.
				ApplyTransformation (Interpolator?.GetInterpolation (1f) ?? 1f, t);
				if (RepeatCount != Infinite)
					End ();
			});
		}

		void End ()
		{
			HasEnded = true;
			listener?.OnAnimationEnd (this);
			AnimationEnd?.Invoke (this, new AnimationEndEventArgs (this));
		}

		public interface IAnimationListener : IJavaObject
		{
			void OnAnimationEnd (Animation animation);
			void OnAnimationRepeat (Animation animation);
			void OnAnimationStart (Animation animation);
		}

		public class AnimationStartEventArgs : EventArgs
		{
			public AnimationStartEventArgs (Animation animation) { Animation = animation; }
			public Animation Animation { get; }
		}

		public class AnimationEndEventArgs : EventArgs
		{
			public AnimationEndEventArgs (Animation animation) { Animation = animation; }
			public Animation Animation { get; }
		}
	}

	[Register ("android/view/animation/RotateAnimation", DoNotGenerateAcw = true)]
	public class RotateAnimation : Animation
	{
		readonly float from, to;
		public RotateAnimation (float fromDegrees, float toDegrees) { from = fromDegrees; to = toDegrees; }
		public RotateAnimation (float fromDegrees, float toDegrees, float pivotX, float pivotY) : this (fromDegrees, toDegrees) { PivotX = pivotX; PivotY = pivotY; }
		protected RotateAnimation (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public float PivotX { get; }
		public float PivotY { get; }
		public float Degrees { get; private set; }
		protected override void ApplyTransformation (float interpolatedTime, Transformation t)
		{
			Degrees = from + (to - from) * interpolatedTime;
			t.Matrix.SetRotate (Degrees, PivotX, PivotY);
		}
	}

	[Register ("android/view/animation/BaseInterpolator", DoNotGenerateAcw = true)]
	public abstract class BaseInterpolator : Java.Lang.Object, IInterpolator
	{
		protected BaseInterpolator () { }
		protected BaseInterpolator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public abstract float GetInterpolation (float input);
	}

	[Register ("android/view/animation/LinearInterpolator", DoNotGenerateAcw = true)]
	public class LinearInterpolator : BaseInterpolator
	{
		public LinearInterpolator () { }
		public LinearInterpolator (Context context, IAttributeSet attrs) { }
		protected LinearInterpolator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override float GetInterpolation (float input) => input;
	}

	[Register ("android/view/animation/AccelerateInterpolator", DoNotGenerateAcw = true)]
	public class AccelerateInterpolator : BaseInterpolator
	{
		readonly float factor = 1f;
		public AccelerateInterpolator () { }
		public AccelerateInterpolator (float factor) { this.factor = factor; }
		protected AccelerateInterpolator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override float GetInterpolation (float input) => factor == 1f ? input * input : (float) Math.Pow (input, 2 * factor);
	}

	[Register ("android/view/animation/AccelerateDecelerateInterpolator", DoNotGenerateAcw = true)]
	public class AccelerateDecelerateInterpolator : BaseInterpolator
	{
		public AccelerateDecelerateInterpolator () { }
		protected AccelerateDecelerateInterpolator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public override float GetInterpolation (float input) => (float) (Math.Cos ((input + 1) * Math.PI) / 2.0) + 0.5f;
	}

}
