/*
 * Declares app-wide contracts with no logic of their own: read-only contact fields, a crash
 * reporter's lifecycle, a device identifier, hashing helpers, notification-hub settings, proxy
 * settings and an update service. It also holds two small state enums and a static class of
 * converter-name constants. None of these types keeps state or requires an order of calls within
 * this file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;

using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;

using Events.Conference;
using Events.Services;
using Events.Utils;
using Events.Utils.Threading;

using Messages = Events.Utils.Messaging;

namespace Events
{
    public interface IContactEntity
    {
        string FirstName { get; }
        string LastName { get; }
        string Company { get; }
        string Position { get; }
        string City { get; }
        string Description { get; }
        string FacebookAccount { get; }
        string TwitterAccount { get; }
        string VkAccount { get; }
        string ImageUrl { get; }
        string ThumbnailUrl { get; }
        string Phone { get; }
        string Email { get; }
        int SpeakerId { get; }
        string FullName { get; }
    }

    public interface ICrashReporter
    {
        void Initialize();
        void RegisterUser(CrashReporterUser user);
        void UnRegisterUser();
    }

    public interface IDeviceIdService
    {
        string DeviceId { get; }
    }

    public interface ICryptoService
    {
        string Md5String(string str);
        /// <summary>
        /// Takes the key first and the data second, and returns raw digest bytes, while Md5String
        /// works on and returns strings.
        /// </summary>
        byte[] HMACSHA1(byte[] key, byte[] data);
    }

    public interface INotificationSettingsManager
    {
        IEnumerable<string> BundledNotificationTags { get; }
        string ConnectionString { get; }
        string NotificationHub { get; }
    }

    public interface ISystemSettings
    {
        NetProxy Proxy { get; }
    }

    public interface IUpdateService
    {
        event EventHandler UpdateDownload;
        event EventHandler UpdateApplied;
        /// <summary>
        /// Both check methods return void, so callers cannot await them or observe their failure;
        /// CancelUpdatesIfNeededAsync is the only awaitable member.
        /// </summary>
        void CheckForUpdatesAsync();
        void CheckForAttendeesUpdatesAsync();
        Task CancelUpdatesIfNeededAsync();
        /// <summary>
        /// The outcome of applying an update comes back as a bool; progress is signalled separately
        /// through the UpdateDownload and UpdateApplied events.
        /// </summary>
        bool ApplyUpdate();
        void StartPeriodicUpdates();
        void StopPeriodicUpdates();
    }

	/// <summary>
	/// Members take implicit values 0, 1, 2, so Connecting sorts after Connected; numeric
	/// comparison does not follow the order in which a connection is made.
	/// </summary>
	public enum ChatConnectionStatus
	{
		Disconnected,
		Connected,
		Connecting
	}

	public enum CollectionSearchControllerState
	{
		Idle,
		Searching,
	}

    /// <summary>
    /// Each constant's text equals its field name. The constant named ToString shares its name with
    /// object.ToString, so inside this class that simple name refers to the string constant.
    /// </summary>
    public static class MvxConverters
    {
        public const string Visibility = "Visibility";
        public const string InvertedVisibility = "InvertedVisibility";
        public const string Count = "Count";
        public const string ToString = "ToString";
        public const string NativeColor = "NativeColor";
        public const string Not = "Not";
    }
}
