/*
 * Base for click listeners: subclasses only implement OnClick and inherit the Java object
 * plumbing.
 */
using Android.Views;

namespace Events.Android.Misc
{
    using System;

    using global::Android.Views;

    using Object = Java.Lang.Object;

    abstract class ViewClickListener : Object, View.IOnClickListener
    {
        public abstract void OnClick(View v);
    }
}
