/*
 * Shapes for Newtonsoft to deserialize user profiles from three social sign-in responses into the
 * shared IAuthUser form. Each one maps its provider's JSON field names onto Id, FirstName and
 * LastName.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Events.Services.Authentication
{
	public class VKAuthResponse
	{
		public VKAuthResponse ()
		{
		}

		/// <summary>
		/// Users arrive as a list. This property and VKUser.Id have no JsonProperty, so they bind
		/// by Newtonsoft's default case-insensitive name match.
		/// </summary>
		public List<VKUser> Response { get; set; }
	}

	public class VKUser : IAuthUser
	{
		public VKUser() { }
		public string Id { get; set; }

		[JsonProperty ("first_name")]
		public string FirstName { get; set; }

		[JsonProperty ("last_name")]
		public string LastName { get; set; }
	}

    public class GooglePlusUser : IAuthUser
    {
        public GooglePlusUser() { }

        [JsonProperty ("id")]
        public string Id { get; set; }

        [JsonProperty ("given_name")]
        public string FirstName { get; set; }

        [JsonProperty ("family_name")]
        public string LastName { get; set; }
    }

	public class FacebookUser : IAuthUser
	{
		public FacebookUser () { }

		[JsonProperty ("id")]
		public string Id { get; set; }

		[JsonProperty ("first_name")]
		public string FirstName { get; set; }

		[JsonProperty ("last_name")]
		public string LastName { get; set; }
	}
}
