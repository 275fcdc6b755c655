/*
 * Creates or migrates the SQLite databases from entity types found by reflection. Table types are
 * gathered once from the assembly by their global, client or conference table attribute. Each
 * Initialize method opens a connection and starts a transaction. It then runs the migrator for its
 * attribute kind and schema version, creates every table of that kind, and commits.
 * InitializeGlobalDB handles two files, the shared content database and the client database, while
 * InitializeConferenceDB handles one conference's content database.
 */
using Events.DAL;
using Events.DAL.Migrations;
using Events.Extensions;
using Events.Utils;
using Events.Conference;
using MvvmCross.Plugins.Sqlite;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Events.Domain;
using System.Collections.Concurrent;
using MvvmCross.Platform;
using Events.PlatformBridge;

namespace Events
{
	public sealed class DatabaseInitializer
	{
		public const int GlobalDbSchemaVersion = 2;
		public const int ClientDbSchemaVersion = 7;
		public const int ConferenceDbSchemaVersion = 4;

		/// <summary>
		/// Scanned once when the type is first used. Only types carrying one of the three table
		/// attributes are kept, and since inherit is false, an attribute counts only if it is
		/// declared directly on the type.
		/// </summary>
		private static readonly IReadOnlyCollection<Type> _tableTypes = typeof(DatabaseInitializer)
			.GetTypeInfo ()
			.Assembly
			.GetTypes ()
			.Where (t => new[] { typeof (ConferenceTableAttribute), typeof (GlobalTableAttribute), typeof (ClientTableAttribute), }
			.Any (attr => t.GetCustomAttributes (attr, false).Any ()))
			.ToList ()
			.AsReadonly ();

		private static Lazy<DatabaseInitializer> _instance = new Lazy<DatabaseInitializer> (() => new DatabaseInitializer (), true);

		public static DatabaseInitializer Instance { get { return _instance.Value; } }

		public DatabaseInitializer()
		{
		}

		public void InitializeGlobalDB (IMvxSqliteConnectionFactory factory, IDatabaseProvider databaseProvider)
		{
			var migrator = Mvx.Resolve<IMigrator>();
			IEnumerable<Type> tables = TypesWithAttributeTypes(typeof(GlobalTableAttribute));
			using (var db = factory.GetConnection (databaseProvider.GetContentDatabasePath (App.Context), true))
			{
				db.BeginTransaction();
				// Migration and version declaration happen before any CreateTable call and inside
				// the same transaction, so both are committed together by Commit.
				migrator.MigrateAndDeclareVersion<GlobalMigrationAttribute>(db, GlobalDbSchemaVersion);
				foreach (var table in tables)
				{
					db.CreateTable(table);
				}
				db.Commit();
			}

			IEnumerable<Type> clientTables = TypesWithAttributeTypes(typeof(ClientTableAttribute));
			using (var db = factory.GetConnection (databaseProvider.GetClientDatabasePath (), true))
			{
				db.BeginTransaction();
				migrator.MigrateAndDeclareVersion<ClientMigrationAttribute>(db, ClientDbSchemaVersion);
				foreach (var table in clientTables)
				{
					db.CreateTable(table);
				}
				db.Commit();
			}
		}

		public void InitializeConferenceDB (ConferenceContext context, IMvxSqliteConnectionFactory factory, IDatabaseProvider databaseProvider)
		{
			var migrator = Mvx.Resolve<IMigrator>();
			IEnumerable<Type> tables = TypesWithAttributeTypes(typeof(ConferenceTableAttribute));
			using (var db = factory.GetConnection (databaseProvider.GetContentDatabasePath (context), true))
			{
				db.BeginTransaction ();
				migrator.MigrateAndDeclareVersion<ConferenceMigrationAttribute>(db, ConferenceDbSchemaVersion);
				foreach (var table in tables)
				{
					db.CreateTable(table);
				}
				db.Commit();
			}
		}

		private static IEnumerable<Type> TypesWithAttributeTypes(Type attributeType)
		{
			// Filters the cached list instead of rescanning the assembly. A type marked with
			// several table attributes appears in each matching set.
			return _tableTypes.Where(t => t.GetCustomAttributes(attributeType, false).Any());
		}
	}
}
