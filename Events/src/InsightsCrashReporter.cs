/*
 * Base crash reporter that puts shared guards in front of platform-specific Insights calls.
 * Subclasses supply the actual initialize, register and unregister calls, plus the IsInitialized
 * flag. Every public method does nothing in Debug builds. Initialize also stays off when the API
 * key from app settings is blank, and returns early if already initialized. User registration and
 * unregistration are skipped until initialization has succeeded.
 */
using Events.Logging;
using System.Collections.Generic;
using Events.AppSettings;
using Events.AppSettings.Configuration;

namespace Events
{
	public abstract class InsightsCrashReporter : ICrashReporter
	{
		protected readonly ILogger _log;
		protected readonly IAppSettings _appSettings;

		protected InsightsCrashReporter(ILogger log, IAppSettings appSettings)
		{
			_log = log;
			_appSettings = appSettings;
		}

		protected abstract void InitializeInsights(string apiKey);
		protected abstract void RegisterInsightsUser(string userID, IDictionary<string, string> table);
		protected abstract void UnRegisterInsightsUser();

		protected abstract bool IsInitialized { get; }

		public void Initialize ()
		{
			var currentBuildConfiguration = AppEnvironment.Build;
			var insightsAPIKey = _appSettings.XamarinInsightsAPIKey;
			_log.Info ("Starting Xamarin Insights for configuration: {0}", currentBuildConfiguration);
			// The build is logged before this check, so Debug runs still record which
			// configuration was detected.
			if (currentBuildConfiguration == BuildConfiguration.Debug)
			{
				_log.Warning ("Xamarin Insights Initialize is disabled for Debug configuration");
				return;
			}

			if (string.IsNullOrWhiteSpace (insightsAPIKey))
			{
				_log.Warning ("API key is empty, so Xamarin Insights will be disabled");
				return;
			}
			if (IsInitialized)
			{
				return;
			}

			InitializeInsights(insightsAPIKey);
		}

		public void RegisterUser (CrashReporterUser user)
		{
			if (AppEnvironment.Build == BuildConfiguration.Debug)
			{
				_log.Warning ("Xamarin Insights RegisterUser is disabled for Debug configuration");
				return;
			}

			// When Initialize returned early, for example because the key was blank, user calls
			// are ignored quietly and nothing is logged.
			if (!IsInitialized)
			{
				return;
			}

			RegisterInsightsUser (user.GetUniqueId (), user.GetProperties ());
		}

		public void UnRegisterUser ()
		{
			if (AppEnvironment.Build == BuildConfiguration.Debug)
			{
				_log.Warning ("Xamarin Insights UnRegisterUser is disabled for Debug configuration");
				return;
			}
			if (!IsInitialized)
			{
				return;
			}

			UnRegisterInsightsUser ();
		}
	}
}
