/*
 * SQLite row of the conference_description table that describes one conference. The link is stored
 * as the string AbsoluteUrl and is offered as a Uri through Url.
 */
using System;
using System.Diagnostics;
using Events.Data.Domain.Entities;
using SQLite;

namespace Events.Domain.Entities
{
	[DebuggerDisplay("[Conference Id={Id} Title='{Title}']")]
	[GlobalTable("conference_description")]
	public sealed class ConferenceDescriptionEntity : Entity
	{
		public ConferenceDescriptionEntity()
		{
		}

		public string Description { get; set; }

		public string Title { get; set; }

		public string ShortAlias { get; set; }

		public string Time { get; set; }

		/// <summary>
		/// Ignore keeps Url out of the table. Each read parses AbsoluteUrl again and throws when it
		/// is null or not an absolute URI.
		/// </summary>
		[Ignore]
		public Uri Url
		{
			get { return new Uri(AbsoluteUrl); }
			set { AbsoluteUrl = value.AbsoluteUri; }
		}

		public string Place { get; set; }

		public string Icon { get; set; }

		public string Background { get; set; }

		public string Color { get; set; }

		public string Status { get; set; }

		public string RegistrationLink { get; set; }

        public string AbsoluteUrl { get; set; }

        public ConferenceRegistrationStatus RegistrationStatus { get; set; }

        public ConferenceReadyStatus ReadyStatus { get; set; }
	}
}
