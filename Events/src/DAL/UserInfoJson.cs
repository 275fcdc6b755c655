/*
 * Serialization view of a user that exposes a fixed set of JSON keys and writes ConferenceId under
 * the EventId key.
 */
namespace Events.DAL
{
	using Events.Services.Login;

	using Newtonsoft.Json;

	internal sealed class UserInfoJson
	{
		readonly IUserInfo _origin;

		public UserInfoJson(IUserInfo origin)
		{
			this._origin = origin;
			// Name is computed once here, while the other properties read the origin on each
			// access. For example, first name A and last name B give "A B", and a null part
			// becomes empty text.
			this.Name = $"{origin.FirstName} {origin.LastName}";
		}

		[JsonProperty("Name")]
		public string Name { get; }

		[JsonProperty("Id")]
		public int Id => this._origin.Id;

		[JsonProperty("Pincode")]
		public string Pincode => this._origin.Pincode;

		[JsonProperty("EventId")]
		public int ConferenceId => this._origin.ConferenceId;

		[JsonProperty("ChatUsername")]
		public string ChatUsername => this._origin.ChatUsername;
	}
}
