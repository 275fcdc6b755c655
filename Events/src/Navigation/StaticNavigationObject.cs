/*
 * Exposes MvvmCross navigation calls as static methods by forwarding them to one shared private
 * MvxNavigatingObject subclass. The nested class re-declares ChangePresentation and both
 * ShowViewModel overloads as public with new, so the outer static methods can reach the base
 * implementations. Each static method passes its arguments through unchanged and returns the base
 * result.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;


namespace Events.Navigation
{
    [Obsolete("StaticNavigationObject is obsolete, use IMvxViewDispatcher and MvxNavigatingObjectExtensions instead")]
    public class StaticNavigationObject
    {
        /// <summary>
        /// Created once at type initialization and used by every static call.
        /// </summary>
        static readonly PublicMvxNavigationObject _naviationObject = new PublicMvxNavigationObject ();

        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        StaticNavigationObject()
        {
            
        }

        class PublicMvxNavigationObject : MvxNavigatingObject
        {
            public PublicMvxNavigationObject()
            { }

            /// <summary>
            /// new hides the base member instead of overriding it, so only calls made through this
            /// type reach this public version.
            /// </summary>
            public new bool ChangePresentation(MvxPresentationHint hint)
            {
                return base.ChangePresentation(hint);
            }

            public new bool ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
                where TViewModel : IMvxViewModel
            {
                return base.ShowViewModel<TViewModel>(parameterValues, presentationBundle, requestedBy);
            }

            public new bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
                where TViewModel : IMvxViewModel
            {
                return base.ShowViewModel<TViewModel>(parameterBundle, presentationBundle, requestedBy);
            }
        }

        public static bool ChangePresentation(MvxPresentationHint hint)
        {
            return _naviationObject.ChangePresentation(hint);
        }

        /// <summary>
        /// Takes navigation parameters as string pairs; the overload below takes them as a bundle
        /// instead.
        /// </summary>
        public static bool ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
        {
            return _naviationObject.ShowViewModel<TViewModel> (parameterValues, presentationBundle, requestedBy);
        }

        public static bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
        {
            return _naviationObject.ShowViewModel<TViewModel> (parameterBundle, presentationBundle, requestedBy);
        }
    }   
}
