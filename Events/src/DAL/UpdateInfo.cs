/*
 * Persists one row per named update item in the conference's UpdateInfo table, pairing the version
 * held locally with the version on offer, for a locale.
 */
using System.Diagnostics;
using Events.Domain.Entities;

namespace Events.DAL
{
	[DebuggerDisplay("Name='{Name}' ActualVersion='{ActualVersion}' AvailableVersion='{AvailableVersion}'")]
	[ConferenceTable("UpdateInfo")]
	public sealed class UpdateInfo : Entity
	{
		public UpdateInfo()
		{}
		
		#region Persisted fields

		/// <summary>
		/// Id is overridden only to attach the SQLite key and auto-increment attributes; the value
		/// is still stored in the base Entity.
		/// </summary>
		[SQLite.PrimaryKey, SQLite.AutoIncrement]
		public override int Id
		{
			get { return base.Id; }
			set { base.Id = value; }
		}

		public string Name { get; set; }
		public string Locale { get; set; }
		public string ActualVersion {get; set; }
		public string AvailableVersion { get; set; }

		#endregion
	}
}
