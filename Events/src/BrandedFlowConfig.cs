/*
 * Wraps a start-up configuration and answers yes-or-no questions about how the app was launched.
 * Every property tolerates a null bundle by answering false. Subclasses supply the disposal
 * behaviour through DisposeImpl.
 */
using System;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Events.AppStartDelegates.Configurations;

namespace Events
{
    internal abstract class BrandedFlowConfig : IDisposable
    {
        private readonly IAppStartConfiguration _config;

        protected abstract void DisposeImpl();
        
        public BrandedFlowConfig(IAppStartConfiguration config)
        {
            _config = config;
        }

        public bool StartedFromUrl
        {
            get
            {
                // A launch URL alone is enough. Otherwise the bundle must carry either the
                // auto-login key or the meeting key.
                if (_config.UrlLauncher != null)
                {
                    return true;
                }

                return _config.Bundle != null && (_config.Bundle.Data.ContainsKey("appstart#autologin") || _config.Bundle.Data.ContainsKey("appstart#meeting"));
            }
        }

        public bool HasNotification
        {
            // The notification flag counts only when a bundle came with it. With FromNotification
            // true and Bundle null, the result is false.
            get { return _config.FromNotification && _config.Bundle != null; }
        }

        public bool AppStarted
        {
            get
            {
                string value;
                bool parsed;
                // The "appStarted" value must parse as a bool and be true. "True" and "true" give
                // true. A missing key, "false" or "yes" give false.
                return _config.Bundle != null &&
                       _config.Bundle.Data.TryGetValue("appStarted", out value) &&
                       bool.TryParse(value, out parsed) && parsed;
            }
        }

        public bool ContainsKey(string key)
        {
            return _config.Bundle != null && _config.Bundle.Data.ContainsKey(key);
        }

        /// <summary>
        /// Explicit implementation, so disposal is only reachable through an IDisposable reference,
        /// such as a using statement.
        /// </summary>
        void IDisposable.Dispose()
        {
            DisposeImpl();
        }
    }
}
