/*
 * Android application class that responds to the system's low-memory signal by forcing a blocking
 * garbage collection of every generation.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.App
{
    [Register("events.android.app.Bravodor")]
    public sealed class Bravodor : global::Android.App.Application
    {
        /// <summary>
        /// The Android runtime uses this handle constructor to wrap the Java-side application
        /// object.
        /// </summary>
        public Bravodor(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();

            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
        }
    }
}
