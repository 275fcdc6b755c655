using System.Runtime.Serialization;

namespace Events
{
	/// <summary>
	/// Azure service entity.
	/// </summary>
	[DataContract]
	public class AzureServiceEntity 
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		[DataMember]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Events.AzureServiceEntity"/> is deleted.
		/// </summary>
		/// <value><c>true</c> if deleted; otherwise, <c>false</c>.</value>
		[DataMember]
		public bool Deleted { get;set;}
	}
}
