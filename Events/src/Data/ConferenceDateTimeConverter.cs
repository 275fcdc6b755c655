/*
 * A Json.NET converter that reads dates as wall-clock times in the current conference's time zone,
 * taken from the resolved TimeZoneUpdateTransport, and returns them as UTC.
 */
using System;
using Events.Services.Update.Transport;
using Newtonsoft.Json;
using MvvmCross.Platform;

namespace Events.Data
{
	public sealed class ConferenceDateTimeConverter : JsonConverter
	{
		public ConferenceDateTimeConverter()
		{}

		private TimeZoneInfo CurrentConferenceTimeZone
		{
			get { return Mvx.Resolve<TimeZoneUpdateTransport>().TimeZone; }
		}

		public override bool CanConvert(Type objectType)
		{
			// Conversion is offered only while a conference time zone is known; otherwise Json.NET
			// falls back to its default DateTime handling.
			return (typeof(DateTime).IsAssignableFrom(objectType) || typeof(DateTime?).IsAssignableFrom(objectType))
				&& CurrentConferenceTimeZone != null;
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			var isNullable = objectType == typeof(DateTime?);

			DateTime? result = isNullable
				? serializer.Deserialize<DateTime?>(reader)
				: serializer.Deserialize<DateTime>(reader);

			if (result.HasValue)
			{
				// The kind is cleared because DateTimeOffset rejects a UTC or local value whose
				// offset differs from it; as a plain clock time, 10:00 in a zone at +02:00 becomes
				// 08:00 UTC.
				var mikrosoftIsRetardedAndWhyTheHeckObjectDoesntHaveThisProperty = DateTime.SpecifyKind(
					result.Value, DateTimeKind.Unspecified
				);

				result = new DateTimeOffset(
					mikrosoftIsRetardedAndWhyTheHeckObjectDoesntHaveThisProperty,
					offset: CurrentConferenceTimeZone.GetUtcOffset(mikrosoftIsRetardedAndWhyTheHeckObjectDoesntHaveThisProperty)
				).UtcDateTime;
			}

			// A null read for a nullable target stays null.
			return isNullable ? (DateTime?) result : result.Value;
		}

		public override void WriteJson (JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotImplementedException ();
		}
	}
}
