/*
 * Mutable holder for a signed-in user's profile, login type, permissions and access list.
 * ChatUsername and Language are not stored; each access reads them from the Additional JSON
 * object.
 */
using Events.Data.Domain.Json;
using Events.Services.Login;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Events.DAL
{
	public sealed class UserInfo : IUserInfo
	{
		public UserInfo ()
		{}

		public int Id 
		{ get; set; }

		public int ConferenceId
		{ get; set; }

		public string FirstName
		{ get; set; }

		public string LastName
		{ get; set; }

		public string Company
		{ get; set; }

		public string Position
		{ get; set; }

		public string ThumbnailUrl
		{ get; set; }

		public string Pincode
		{ get; set; }

		/// <summary>
		/// Yields null when Additional is null or has no "id" property.
		/// </summary>
		public string ChatUsername
		{ 
			get 
			{
				return (string) this.Additional?.GetValue("id");
			} 
		}

		public string Language
		{ 
			get 
			{
				return (string) this.Additional?.GetValue("language");
			} 
		}

		public LoginType LoginType 
		{ get; set; }

		public UserPermissions Permissions
		{ get; set; }

		public JObject Additional 
		{ get; set; }

        public Acl Acl
        { get; set; }

		public string Email
		{ get; set; }

		public string Phone
		{ get; set; }

		public string PrivateInfo
		{ get; set; }
	}
}
