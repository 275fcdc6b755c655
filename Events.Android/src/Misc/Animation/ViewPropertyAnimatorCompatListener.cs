/*
 * Turns the four Java animator listener callbacks into C# events. Each callback wraps the animator
 * in AnimatorListenerEventArgs and does nothing when no handler is subscribed. WithEndActionCompat
 * runs an action when a ViewPropertyAnimator ends by attaching a fresh listener whose End event
 * calls it.
 */
using System;

using global::Android.Animation;
using global::Android.App;
using global::Android.OS;
using global::Android.Runtime;
using global::Android.Views;

using Java.Lang;
using Object = Java.Lang.Object;

namespace Events.Android.Misc.Animation
{
    /// <summary>
    /// Carries the animator that raised the callback, so handlers can tell which animation it was.
    /// </summary>
    sealed class AnimatorListenerEventArgs : EventArgs
    {
        readonly Animator _animator;

        public AnimatorListenerEventArgs(Animator animator)
        {
            _animator = animator;
        }

        public Animator Animator
        {
            get { return _animator; }
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so it can be handed to Java as an Animator listener.
    /// </summary>
    sealed class ViewPropertyAnimatorCompatListener : Object, Animator.IAnimatorListener
    {
        public ViewPropertyAnimatorCompatListener()
        {
        }

        public event EventHandler<AnimatorListenerEventArgs> Cancel;

        public event EventHandler<AnimatorListenerEventArgs> End;

        public event EventHandler<AnimatorListenerEventArgs> Repeat;

        public event EventHandler<AnimatorListenerEventArgs> Start;

        public void OnAnimationCancel(Animator animation)
        {
            // Returning early when nothing is subscribed avoids building event args nobody reads.
            if (Cancel == null)
                return;

            Cancel(this, new AnimatorListenerEventArgs(animation));
        }

        public void OnAnimationEnd(Animator animation)
        {
            if (End == null)
                return;

            End(this, new AnimatorListenerEventArgs(animation));
        }

        public void OnAnimationRepeat(Animator animation)
        {
            if (Repeat == null)
                return;

            Repeat(this, new AnimatorListenerEventArgs(animation));
        }

        public void OnAnimationStart(Animator animation)
        {
            if (Start == null)
                return;

            Start(this, new AnimatorListenerEventArgs(animation));
        }
    }

    static class ViewPropertyAnimatorExt
    {
        /// <summary>
        /// SetListener holds a single listener, so this replaces any listener set before on the
        /// same animator.
        /// </summary>
        public static ViewPropertyAnimator WithEndActionCompat(this ViewPropertyAnimator self, Action<Animator> action)
        {
            var listener = new ViewPropertyAnimatorCompatListener();

            listener.End += (s, e) => action(e.Animator);

            // Returns the animator so further calls can be chained.
            return self.SetListener(listener);
        }
    }
}
