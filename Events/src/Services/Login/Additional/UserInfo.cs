/*
 * Json.NET models for a user's additional info: profile fields, a nested company and an
 * access-control block. Deserializing AdditionalInfo throws when acl is missing or null, because
 * it is marked Required.Always.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Events.Utils;
using Newtonsoft.Json;

namespace Events.Services.Login.Additional
{
	public class AdditionalInfo
	{
		public AdditionalInfo()
		{
		}

		[JsonProperty("company")]
		public CompanyInfo Company { get; set; }

		[JsonProperty("firstName")]
		public string FirstName { get; set; }

		[JsonProperty("lastName")]
		public string LastName { get; set; }

		[JsonProperty("position")]
		public string Position { get; set; }

		[JsonProperty("thumbnailPath")]
		public string ThumbnailUrl { get; set; }

		[JsonProperty("acl", Required = Required.Always)]
		public AclInfo Acl { get; set; }

		[JsonProperty("email")]
		public string Email { get; set; }

		[JsonProperty("phone")]
		public string Phone { get; set; }

		[JsonProperty("privateInfo")]
		public string PrivateInfo { get; set; }
	}

	public class CompanyInfo
	{
		public CompanyInfo()
		{
		}

		[JsonProperty("name")]
		public string Name { get; set; }
	}

	public class AclInfo
	{
		public AclInfo()
		{
		}

		[JsonProperty("permissions")]
		public List<int> Permissions { get; set; }

		/// <summary>
		/// Json.NET calls this after filling the object, so a missing or null permissions entry
		/// becomes an empty list rather than null.
		/// </summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if (Permissions == null)
			{
				Permissions = new List<int>();
			}
		}
	}
}
