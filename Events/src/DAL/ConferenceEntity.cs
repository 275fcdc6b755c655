/*
 * Maps a downloaded conference row to SQLite, storing its time zone as a serialized string and its
 * server mode as an integer. The TimeZone property turns that string into a TimeZoneInfo through a
 * resolved ITimeZoneSerializer and caches the result, while its setter updates both the cache and
 * the string column.
 */
using System;
using Events.AppSettings;
using Events.Domain.Entities;
using Events.PlatformBridge;
using MvvmCross.Plugins.Sqlite;
using MvvmCross.Platform;
using SQLite;

namespace Events.DAL
{
	[GlobalTable("downloaded_conferences")]
	public sealed class ConferenceEntity : IEntity
	{
		private TimeZoneInfo _timeZone;
		private DateTime _openTimeUtc;

		public ConferenceEntity()
		{
		}

		[PrimaryKey]
		public int Id { get; set; }

		[Ignore]
		public TimeZoneInfo TimeZone
		{
			get
			{
				if (String.IsNullOrEmpty(__timeZoneSerializedString))
				{
					return null;
				}

				// The zone is deserialized on the first get and the cached instance is returned
				// after that; an empty string yields null without touching the serializer.
				return _timeZone ?? (_timeZone = Mvx.Resolve<ITimeZoneSerializer>().Deserialize(__timeZoneSerializedString));
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				_timeZone = value;
				__timeZoneSerializedString = Mvx.Resolve<ITimeZoneSerializer>().Serialize(value);
			}
		}

		[Ignore]
		public ServerMode ServerMode
		{
			get { return (ServerMode)ServerModeId; }
			set { ServerModeId = (int) value; }
		}

		#region Sqlite custom mapped properties

		[Column("title")]
		public string Title { get; set; }

		[Column("icon")]
		public string IconUrl { get; set; }

		[Column("TimeZoneSerializedString")]
		public string __timeZoneSerializedString { get; set; }

		[Column("preview")]
		public bool IsPreview { get; set; }

		[Column("serverMode")]
		public int ServerModeId { get; set; }

		[Column("openTime")]
		public DateTime OpenTimeUtc
		{
			get { return _openTimeUtc; }
			// Every value, whether loaded from SQLite or set by a caller, is relabeled as UTC
			// without conversion, so a local time keeps its clock reading.
			set { _openTimeUtc = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
		}
		#endregion
	}
}
