using System.Collections;
using Android.App;
using Com.Telmeria;
using Events.Components.Impl;
using Events.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform.Droid;

namespace Events.Android.Services
{
    /// <summary>
    /// Bridges the Telmeria SDK; the activity arguments must be the actual Android activity behind
    /// the MvvmCross view.
    /// </summary>
    internal sealed class TelmeriaDroid : ITelmeria
    {
        private readonly IMvxAndroidGlobals _globals;

        public TelmeriaDroid(IMvxAndroidGlobals globals)
        {
            _globals = globals;
        }

        public void Initialize(IMvxBundle bundle)
        {
            // The bundle must hold the init params written by TelmeriaComponent, or reading them
            // fails.
            var p = bundle.Read<TelmeriaComponent.ServiceInitParams>();
            // Install needs the Application instance, so the application context is cast to it.
            Com.Telmeria.Telmeria.install(
                (Application)_globals.ApplicationContext, p.ApiKey, p.Domain, p.AppIdAndroid);
            Com.Telmeria.Telmeria.setSDKLanguage(p.Language);
        }

        public void OpenConversation(IMvxView topView)
        {
            Com.Telmeria.Telmeria.showConversation((Activity)topView);
        }

        public void OpenFAQ(IMvxView topView)
        {
            var dict = new global::Android.Runtime.JavaDictionary<string, Java.Lang.Object>();
            // The contact-us button is always hidden in the FAQ screen, so users cannot start a
            // conversation from there.
            dict.Add("enableContactUs", Com.Telmeria.Telmeria.ENABLE_CONTACT_US.Never);
            Com.Telmeria.Telmeria.showFAQs((Activity)topView, (IDictionary)dict);
        }
    }
}
