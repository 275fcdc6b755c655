/*
 * JSON record of a timestamp and a content version; ContentVersion reads the key version.
 */
using Newtonsoft.Json;
using System;

namespace Events.DAL
{
	public class UpdateVersion
	{
		[JsonProperty( "timestamp" )]
		public DateTime Timestamp { get; set; }

		[JsonProperty( "version" )]
		public string ContentVersion { get; set; }
	}
}
