// Stand-in for Cheeseknife: sets the fields and properties marked [InjectView(id)] to the views with those ids.

using System;
using System.Reflection;
using Android.App;
using Android.Views;

namespace Com.Lilarcor.Cheeseknife
{
    /// <summary>
    /// Marks a field or property to be set to the view with this resource id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InjectViewAttribute : Attribute
    {
        public InjectViewAttribute(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }

    public static class Cheeseknife
    {
        /// <summary>
        /// Looks the views up in the activity's content, or in the view itself when the target is a view.
        /// </summary>
        public static void Inject(object parent)
        {
            if (parent is Activity activity)
                Set(parent, id => activity.FindViewById(id));
            else if (parent is View view)
                Set(parent, id => view.FindViewById(id));
            else
                throw new ArgumentException("Cheeseknife injects into an Activity or a View; give the view to search otherwise.", nameof(parent));
        }

        /// <summary>
        /// Looks the views up in the given view (a fragment's or a holder's root).
        /// </summary>
        public static void Inject(object parent, View view)
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));
            if (view == null) throw new ArgumentNullException(nameof(view));
            Set(parent, id => view.FindViewById(id));
        }

        /// <summary>
        /// Sets every injected field and property back to null.
        /// </summary>
        public static void Reset(object parent)
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));
            Set(parent, id => null);
        }

        static void Set(object parent, Func<int, View> find)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = parent.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(flags))
                {
                    var attribute = field.GetCustomAttribute<InjectViewAttribute>();
                    if (attribute != null)
                        field.SetValue(parent, find(attribute.ResourceId));
                }
                foreach (var property in type.GetProperties(flags))
                {
                    var attribute = property.GetCustomAttribute<InjectViewAttribute>();
                    if (attribute != null)
                        property.SetValue(parent, find(attribute.ResourceId));
                }
            }
        }
    }
}
