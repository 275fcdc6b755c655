// Stand-in for Mono.Android's Android.Animation: animators run to their end at once. Start tells the
// listeners the animation started, then (posted to the main thread) the end value is applied (one
// update, the target's property set) and the listeners are told it ended; End () does that at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Android.Animation
{
	public interface ITimeInterpolator : IJavaObject
	{
		float GetInterpolation (float input);
	}

	public interface ITypeEvaluator : IJavaObject
	{
		Java.Lang.Object Evaluate (float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue);
	}

	[Register ("android/animation/ArgbEvaluator", DoNotGenerateAcw = true)]
	public class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator
	{
		public ArgbEvaluator () { }
		protected ArgbEvaluator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual Java.Lang.Object Evaluate (float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
		{
			// Each 8-bit channel is mixed straight from its stored value, e.g. red 0 to 200 at
			// fraction 0.5 gives 100; Android's ArgbEvaluator converts the red, green and blue
			// channels to linear light before mixing and back after, so mid values differ.
			int s = ((Java.Lang.Number) startValue).IntValue (), e = ((Java.Lang.Number) endValue).IntValue ();
			int Mix (int shift) => (int) (((s >> shift) & 255) + fraction * (((e >> shift) & 255) - ((s >> shift) & 255))) << shift;
			return new Java.Lang.Integer (Mix (24) | Mix (16) | Mix (8) | Mix (0));
		}
	}

	[Register ("android/animation/IntEvaluator", DoNotGenerateAcw = true)]
	public class IntEvaluator : Java.Lang.Object, ITypeEvaluator
	{
		public IntEvaluator () { }
		protected IntEvaluator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual Java.Lang.Object Evaluate (float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
		{
			int s = ((Java.Lang.Number) startValue).IntValue (), e = ((Java.Lang.Number) endValue).IntValue ();
			return new Java.Lang.Integer ((int) (s + fraction * (e - s)));
		}
	}

	[Register ("android/animation/FloatEvaluator", DoNotGenerateAcw = true)]
	public class FloatEvaluator : Java.Lang.Object, ITypeEvaluator
	{
		public FloatEvaluator () { }
		protected FloatEvaluator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual Java.Lang.Object Evaluate (float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
		{
			float s = ((Java.Lang.Number) startValue).FloatValue (), e = ((Java.Lang.Number) endValue).FloatValue ();
			return new Java.Lang.Float (s + fraction * (e - s));
		}
	}

	[Register ("android/animation/Animator", DoNotGenerateAcw = true)]
	public abstract class Animator : Java.Lang.Object
	{
		readonly List<IAnimatorListener> listeners = new List<IAnimatorListener> ();
		bool pending;

		protected Animator () { }
		protected Animator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract long Duration { get; }
		public abstract Animator SetDuration (long duration);
		public abstract long StartDelay { get; set; }
		public abstract void SetInterpolator (ITimeInterpolator value);
		public virtual ITimeInterpolator Interpolator { get; protected set; }
		public virtual bool IsRunning => pending;
		public virtual bool IsStarted => pending;
		public virtual void SetTarget (Java.Lang.Object target) { }

		public void AddListener (IAnimatorListener listener) => listeners.Add (listener);
		public void RemoveListener (IAnimatorListener listener) => listeners.Remove (listener);
		public void RemoveAllListeners () => listeners.Clear ();
		public IList<IAnimatorListener> Listeners => listeners;

		public event EventHandler AnimationStart;
		public event EventHandler AnimationEnd;
		public event EventHandler AnimationCancel;

		public virtual void Start ()
		{
			if (pending)
				return;
			pending = true;
			NotifyStart ();
			Android.Host.Device.Post (() => {
				if (pending)
					RunToEnd ();
			});
		}

		public virtual void End ()
		{
			if (!pending)
				Start ();
			if (pending)
				RunToEnd ();
		}

		public virtual void Cancel ()
		{
			if (!pending)
				return;
			pending = false;
			foreach (var l in listeners.ToArray ())
				l.OnAnimationCancel (this);
			AnimationCancel?.Invoke (this, EventArgs.Empty);
			NotifyEnd ();
		}

		internal void RunToEnd ()
		{
			pending = false;
			ApplyEnd ();
			NotifyEnd ();
		}

		/// <summary>Applies the animation's end state.</summary>
		internal abstract void ApplyEnd ();

		internal void NotifyStart ()
		{
			foreach (var l in listeners.ToArray ())
				l.OnAnimationStart (this);
			AnimationStart?.Invoke (this, EventArgs.Empty);
		}

		internal void NotifyEnd ()
		{
			foreach (var l in listeners.ToArray ())
				l.OnAnimationEnd (this);
			AnimationEnd?.Invoke (this, EventArgs.Empty);
		}

		public interface IAnimatorListener : IJavaObject
		{
			void OnAnimationCancel (Animator animation);
			void OnAnimationEnd (Animator animation);
			void OnAnimationRepeat (Animator animation);
			void OnAnimationStart (Animator animation);
		}
	}

	[Register ("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
	public class ValueAnimator : Animator
	{
		public const int Infinite = -1;
		readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener> ();
		Java.Lang.Object [] values = new Java.Lang.Object [0];
		ITypeEvaluator evaluator;
		long duration = 300;

		public ValueAnimator () { }
		protected ValueAnimator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static ValueAnimator OfInt (params int [] values) { var a = new ValueAnimator (); a.SetIntValues (values); return a; }
		public static ValueAnimator OfFloat (params float [] values) { var a = new ValueAnimator (); a.SetFloatValues (values); return a; }
		public static ValueAnimator OfObject (ITypeEvaluator evaluator, params Java.Lang.Object [] values) { var a = new ValueAnimator (); a.SetObjectValues (values); a.SetEvaluator (evaluator); return a; }

		public virtual void SetIntValues (params int [] values)
		{
			this.values = values.Select (v => (Java.Lang.Object) new Java.Lang.Integer (v)).ToArray ();
			evaluator = evaluator ?? new IntEvaluator ();
		}
		public virtual void SetFloatValues (params float [] values)
		{
			this.values = values.Select (v => (Java.Lang.Object) new Java.Lang.Float (v)).ToArray ();
			evaluator = evaluator ?? new FloatEvaluator ();
		}
		public virtual void SetObjectValues (params Java.Lang.Object [] values) => this.values = values;
		public void SetEvaluator (ITypeEvaluator value) => evaluator = value;

		public override long Duration => duration;
		public override Animator SetDuration (long duration)
		{
			if (duration < 0)
				throw new Java.Lang.IllegalArgumentException ("Animators cannot have negative duration: " + duration);
			this.duration = duration;
			return this;
		}
		/// <summary>
		/// Ignored here; Android waits this long before running the animation.
		/// </summary>
		public override long StartDelay { get; set; }
		public override void SetInterpolator (ITimeInterpolator value) => Interpolator = value;
		/// <summary>
		/// Stored only: nothing repeats and OnAnimationRepeat is never called, while Android
		/// replays the animation RepeatCount more times (Infinite repeats for ever).
		/// </summary>
		public int RepeatCount { get; set; }
		public ValueAnimatorRepeatMode RepeatMode { get; set; } = ValueAnimatorRepeatMode.Restart;
		/// <summary>
		/// Setting it does not seek here; in Android it moves the animation to that point in time.
		/// </summary>
		public long CurrentPlayTime { get; set; }

		public Java.Lang.Object AnimatedValue { get; private set; }
		public float AnimatedFraction { get; private set; }
		/// <summary>
		/// The name is ignored and the single animated value returned; Android looks up the value
		/// animated under that property name.
		/// </summary>
		public Java.Lang.Object GetAnimatedValue (string propertyName) => AnimatedValue;

		public void AddUpdateListener (IAnimatorUpdateListener listener) => updateListeners.Add (listener);
		public void RemoveUpdateListener (IAnimatorUpdateListener listener) => updateListeners.Remove (listener);
		public void RemoveAllUpdateListeners () => updateListeners.Clear ();
		public event EventHandler<AnimatorUpdateEventArgs> Update;

		internal override void ApplyEnd ()
		{
			AnimatedFraction = 1f;
			if (values.Length > 0) {
				var end = values [values.Length - 1];
				AnimatedValue = values.Length > 1 && evaluator != null
					? evaluator.Evaluate (Interpolator?.GetInterpolation (1f) ?? 1f, values [values.Length - 2], end) : end;
			}
			AnimateValue ();
			foreach (var l in updateListeners.ToArray ())
				l.OnAnimationUpdate (this);
			Update?.Invoke (this, new AnimatorUpdateEventArgs (this));
		}

		internal virtual void AnimateValue () { }

		public interface IAnimatorUpdateListener : IJavaObject
		{
			void OnAnimationUpdate (ValueAnimator animation);
		}

		public class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs (ValueAnimator animation) { Animation = animation; }
			public ValueAnimator Animation { get; }
		}
	}

	public enum ValueAnimatorRepeatMode { Restart = 1, Reverse = 2 }

	/// <summary>Sets its target's property (a Set&lt;Name&gt; method or a property, named as the caller
	/// wrote it or capitalized) to the end value.</summary>
	[Register ("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
	public sealed class ObjectAnimator : ValueAnimator
	{
		public ObjectAnimator () { }
		ObjectAnimator (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Java.Lang.Object Target { get; private set; }
		public string PropertyName { get; set; }
		public override void SetTarget (Java.Lang.Object target) => Target = target;

		public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float [] values)
		{
			var a = new ObjectAnimator { Target = target, PropertyName = propertyName };
			a.SetFloatValues (values);
			return a;
		}

		public static ObjectAnimator OfInt (Java.Lang.Object target, string propertyName, params int [] values)
		{
			var a = new ObjectAnimator { Target = target, PropertyName = propertyName };
			a.SetIntValues (values);
			return a;
		}

		public static ObjectAnimator OfObject (Java.Lang.Object target, string propertyName, ITypeEvaluator evaluator, params Java.Lang.Object [] values)
		{
			var a = new ObjectAnimator { Target = target, PropertyName = propertyName };
			a.SetObjectValues (values);
			a.SetEvaluator (evaluator);
			return a;
		}

		internal override void AnimateValue ()
		{
			if (Target == null || PropertyName == null || AnimatedValue == null)
				return;
			var name = char.ToUpperInvariant (PropertyName [0]) + PropertyName.Substring (1);
			var type = Target.GetType ();
			foreach (var m in type.GetMethods (BindingFlags.Public | BindingFlags.Instance).Where (m => m.Name == "Set" + name && m.GetParameters ().Length == 1)) {
				if (TryConvert (AnimatedValue, m.GetParameters () [0].ParameterType, out var arg)) {
					m.Invoke (Target, new [] { arg });
					return;
				}
			}
			var p = type.GetProperty (name, BindingFlags.Public | BindingFlags.Instance);
			if (p != null && p.CanWrite && TryConvert (AnimatedValue, p.PropertyType, out var value))
				p.SetValue (Target, value);
		}

		static bool TryConvert (Java.Lang.Object value, Type type, out object result)
		{
			result = null;
			if (type.IsInstanceOfType (value)) {
				result = value;
				return true;
			}
			if (!(value is Java.Lang.Number n))
				return false;
			if (type == typeof (float)) result = n.FloatValue ();
			else if (type == typeof (int)) result = n.IntValue ();
			else if (type == typeof (double)) result = n.DoubleValue ();
			else if (type == typeof (long)) result = n.LongValue ();
			else if (type == typeof (Android.Graphics.Color)) result = new Android.Graphics.Color (n.IntValue ());
			return result != null;
		}
	}

	[Register ("android/animation/AnimatorSet", DoNotGenerateAcw = true)]
	public sealed class AnimatorSet : Animator
	{
		readonly List<Animator> children = new List<Animator> ();
		long duration = -1;

		public AnimatorSet () { }
		AnimatorSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public IList<Animator> ChildAnimations => children;
		public void PlayTogether (params Animator [] items) => children.AddRange (items);
		public void PlayTogether (ICollection<Animator> items) => children.AddRange (items);
		/// <summary>
		/// Same as PlayTogether: every child just runs to its end, in list order; Android starts
		/// each child only after the one before it ends.
		/// </summary>
		public void PlaySequentially (params Animator [] items) => children.AddRange (items);
		public void PlaySequentially (IList<Animator> items) => children.AddRange (items);
		public Builder Play (Animator anim)
		{
			if (!children.Contains (anim))
				children.Add (anim);
			return new Builder (this);
		}

		public override long Duration => duration;
		public override Animator SetDuration (long duration)
		{
			this.duration = duration;
			foreach (var c in children)
				c.SetDuration (duration);
			return this;
		}
		public override long StartDelay { get; set; }
		public override void SetInterpolator (ITimeInterpolator value)
		{
			Interpolator = value;
			foreach (var c in children)
				c.SetInterpolator (value);
		}
		public override void SetTarget (Java.Lang.Object target)
		{
			foreach (var c in children)
				c.SetTarget (target);
		}

		internal override void ApplyEnd ()
		{
			foreach (var c in children) {
				c.NotifyStart ();
				c.RunToEnd ();
			}
		}

		public sealed class Builder : Java.Lang.Object
		{
			readonly AnimatorSet set;
			internal Builder (AnimatorSet set) { this.set = set; }
			public Builder With (Animator anim) { set.Play (anim); return this; }
			/// <summary>
			/// Before and After only add the animation, so children end in the order they were
			/// added; Android plays them before or after the animation given to Play.
			/// </summary>
			public Builder Before (Animator anim) { set.Play (anim); return this; }
			public Builder After (Animator anim) { set.Play (anim); return this; }
			/// <summary>
			/// The delay is dropped; Android holds the animation given to Play back by that many
			/// milliseconds.
			/// </summary>
			public Builder After (long delay) => this;
		}
	}
}
