/*
 * Reads and writes the conference catalogue: PIN codes, descriptions and home-screen sections go
 * through direct SQLite connections, and downloaded conference records go through repositories on
 * a unit of work. Each method opens its own connection or session and disposes it before
 * returning. Multi-row changes to codes, sections and descriptions run in a SQLite transaction.
 * Writes to conference records run in a transaction from the resolved update manager and are
 * committed explicitly. Both paths open the store for the current App.Context, and the session
 * also depends on the application kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.DAL.Repository;
using Events.Data.DTO;
using Events.Domain.Entities;
using Events.IOC;
using Events.PlatformBridge;
using Events.Services.Update;
using Events.AppSettings;
using Events.Services;
using MvvmCross.Platform;

namespace Events.DAL.Accessors
{
    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    internal sealed class ConferenceAccessor : IConferenceAccessor
    {
        private const string DatabaseInitializedKey = "Events.DAL.Accessors.ConferenceAccessor#databaseInitialized";

        private readonly IRepositoryFactory _repositoryFactory;
		private readonly IAppSettings _appSettings;
		/// <summary>
		/// Application kinds whose sessions are opened against the current App.Context instead of
		/// the factory's default unit of work.
		/// </summary>
		static readonly ISet<ApplicationKind> _remoteAppKind = new HashSet<ApplicationKind>
			(new [] {ApplicationKind.Browser, ApplicationKind.Preview, ApplicationKind.MultiEvent, ApplicationKind.AuthorizedAccess});

        /// <summary>
        /// Resolved from the container on every access rather than injected through the
        /// constructor.
        /// </summary>
        private IUpdateManager UpdateManager
        {
            get { return Mvx.Resolve<IUpdateManager>(); }
        }

        public ConferenceAccessor(IRepositoryFactory repositoryFactory, IAppSettings appSettings)
        {
            _repositoryFactory = repositoryFactory;
            _appSettings = appSettings;
        }

	   /// <summary>
	   /// Two lookups: the code row supplies the conference id, which then selects the description;
	   /// the result is null if either row is missing.
	   /// </summary>
	   ConferenceDescriptionEntity IConferenceAccessor.GetDescriptionByCode (string code)
		{
			using (var conn = CreateConnection ()) {
				var codeEntity = conn.Table<ConferenceCodeEntity> ().Where (c => c.PinCode == code).FirstOrDefault ();
				if (codeEntity != null) {
					return conn.Table<ConferenceDescriptionEntity> ().Where (d => d.Id == codeEntity.ConferenceId).FirstOrDefault ();
				}
			}

			return null;
		}

	   	void IConferenceAccessor.DeleteCode (string code)
		{
			using (var conn = CreateConnection ()) {
				// Lookup and delete share one transaction; an unknown code is simply committed
				// with no change.
				conn.BeginTransaction ();

				var codeEntity = conn.Table<ConferenceCodeEntity> ().Where (c => c.PinCode == code).FirstOrDefault ();
				if (codeEntity != null) {
					conn.Delete(codeEntity);
				}

				conn.Commit ();
			}
		}

		void IConferenceAccessor.InsertCode (ConferenceCodeEntity entity)
		{
			using (var conn = CreateConnection ()) {
				conn.Insert (entity);
			}
		}

		List<ConferenceHomeSection> IConferenceAccessor.GetAllSections ()
		{
			using (var conn = CreateConnection ())
			{
				var sections = new List<ConferenceHomeSection> ();
				// Each section is then filled through its relation rows, with one description
				// query per relation.
				var sectionEntities = conn.Table<ConferenceSectionEntity> ().ToList();
				foreach (var sectionEntity in sectionEntities) {
					var section = new ConferenceHomeSection {
						Section = sectionEntity.Name, 
						Events = new List<ConferenceDescriptionEntity> ()
					};

					var relations = conn.Table<ConferenceDescriptionToSectionRelation> ().Where (r => r.SectionId == sectionEntity.Id).ToList ();
					foreach (var relation in relations) {
						// First throws if a relation points at a description that no longer
						// exists.
						var desc = conn.Table<ConferenceDescriptionEntity> ().Where (d => d.Id == relation.DescriptionId).First ();
						section.Events.Add (desc);
					}

					sections.Add (section);
				}

				return sections;
			}
		}

	   void IConferenceAccessor.DeleteAllSections ()
		{
			using (var conn = CreateConnection ()) {
				conn.BeginTransaction ();
				
				// Descriptions linked to any section are deleted before the relation and section
				// tables are emptied; descriptions with no section link are kept.
				var relations = conn.Table<ConferenceDescriptionToSectionRelation> ().ToList ();
				foreach (var relation in relations) {
					var descriptions = conn.Table<ConferenceDescriptionEntity> ().Where (d => d.Id == relation.DescriptionId).ToList ();
					foreach (var desc in descriptions) {
						conn.Delete (desc);
					}
				}

				conn.DeleteAll<ConferenceDescriptionToSectionRelation> ();
				conn.DeleteAll<ConferenceSectionEntity> ();

				conn.Commit ();
			}
		}

		void IConferenceAccessor.InsertSection (ConferenceHomeSection section)
		{
			using (var conn = CreateConnection ()) {
				conn.BeginTransaction ();

				var sectionEntity = new ConferenceSectionEntity {Name = section.Section};
				// The section row is inserted before its relations, which take its Id as their
				// SectionId.
				conn.Insert (sectionEntity);

				foreach (ConferenceDescriptionEntity desc in section.Events) {
					var relation = new ConferenceDescriptionToSectionRelation {DescriptionId = desc.Id, SectionId = sectionEntity.Id};
					conn.Insert (relation);
					// InsertOrReplace lets one description belong to several sections without a
					// duplicate-key failure.
					conn.InsertOrReplace (desc);
				}

				conn.Commit ();
			}
		}

		List<ConferenceDescriptionEntity> IConferenceAccessor.GetAllDescriptions ()
		{
			using (var conn = CreateConnection ()) {
				return conn.Table<ConferenceDescriptionEntity> ().ToList();
			}
		}

		void IConferenceAccessor.DeleteDescription (ConferenceDescriptionEntity entity)
		{
			using (var conn = CreateConnection ()) {
				conn.Delete (entity);
			}
		}

		void IConferenceAccessor.DeleteDescription (Expression<Func<ConferenceDescriptionEntity, bool>> predicate)
		{
			using (var conn = CreateConnection ()) {
				conn.BeginTransaction ();

				// The predicate filters the table query, and the matches are deleted one by one
				// inside a single transaction.
				var descs = conn.Table<ConferenceDescriptionEntity> ().Where (predicate).ToList ();
				foreach (var desc in descs) {
					conn.Delete (desc);
				}

				conn.Commit ();
			}
		}

		void IConferenceAccessor.AddOrReplaceDescription (ConferenceDescriptionEntity description)
		{
			using (var conn = CreateConnection ()) {
				conn.InsertOrReplace (description);
			}
		}

		ConferenceDescriptionEntity IConferenceAccessor.GetDescriptionById (int conferenceId)
		{
			using (var conn = CreateConnection ()) {
				return conn.Table<ConferenceDescriptionEntity> ().Where (desc => desc.Id == conferenceId).FirstOrDefault ();
			}
		}

        List<ConferenceEntity> IConferenceAccessor.GetAllDownloadedConferences()
        {
            using (IUnitOfWork uow = CreateSession())
            using (var rep = _repositoryFactory.NewRepository<ConferenceEntity>(uow))
            {
                return rep.All.ToList();
            }
        }

        void IConferenceAccessor.DeleteConference(ConferenceEntity entity)
        {
            using (var uow = CreateSession())
            using (var transaction = UpdateManager.BeginTransaction(uow))
            {
                // The delete runs inside the update-manager transaction, which is committed only
                // after the repository has been disposed.
                using (var rep = _repositoryFactory.NewRepository<ConferenceEntity>(uow))
                {
                    rep.Delete(entity);
                }

                transaction.Commit();
            }
        }

        void IConferenceAccessor.AddOrReplaceConference(ConferenceEntity entity)
        {
            using (var uow = CreateSession())
            using (var transaction = UpdateManager.BeginTransaction(uow))
            {
                using (var rep = _repositoryFactory.NewRepository<ConferenceEntity>(uow))
                {
                    rep.AddOrReplace(entity);
                }

                transaction.Commit();
            }
        }

        ConferenceEntity IConferenceAccessor.GetById(int conferenceId)
        {
            using (var uow = CreateSession())
            using (var rep = _repositoryFactory.NewRepository<ConferenceEntity>(uow))
                return rep.All.ToList().FirstOrDefault(c => c.Id == conferenceId);
        }

        uint[] IConferenceAccessor.GetRecentConferencesIds()
        {
            using (var uow = CreateSession())
            using (var rep = _repositoryFactory.NewRepository<ConferenceEntity>(uow))
                return rep.All.Select(c => (uint)c.Id).ToArray();
        }

        ConferenceEntity IConferenceAccessor.GetLastOpenedConference()
        {
            using (IUnitOfWork uow = CreateSession())
            using (var rep = _repositoryFactory.NewRepository<ConferenceEntity>(uow))
                return rep.All.OrderByDescending(c => c.OpenTimeUtc).FirstOrDefault();
        }

        void IConferenceAccessor.UpdateLastOpenedTime(int conferenceId)
        {
            using (IUnitOfWork uow = CreateSession())
            using (var rep = _repositoryFactory.NewRepository<ConferenceEntity>(uow))
            {
                var conf = rep.All.ToList().FirstOrDefault(c => c.Id == conferenceId);
                // An unknown id changes nothing and opens no transaction.
                if (conf != null)
                {
                    using (IUpdateTransaction transaction = UpdateManager.BeginTransaction(uow))
                    {
                        // Stamps the current UTC time, which GetLastOpenedConference sorts on.
                        conf.OpenTimeUtc = DateTime.UtcNow;
                        rep.AddOrReplace(conf);
                        transaction.Commit();
                    }
                }
            }
        }

        private IUnitOfWork CreateSession()
        {
			// Remote-backed application kinds bind the session to the current App.Context; all
			// other kinds use the factory's default unit of work.
			if(_remoteAppKind.Contains(_appSettings.ApplicationKind))
            {
                return _repositoryFactory.NewUnitOfWork((EVContext)App.Context, true);
            }
            return _repositoryFactory.NewUnitOfWork(true);
        }

		/// <summary>
		/// Resolves the connection provider on each call and opens a connection for the current
		/// App.Context.
		/// </summary>
		static SQLite.SQLiteConnection CreateConnection ()
		{
			var connectionFactory = Mvx.Resolve<ISQLiteConnectionProvider> ();
			return connectionFactory.Create ((EVContext)App.Context);
		}

        private string GetPrefix(bool isConferencePrepublished)
        {
            return isConferencePrepublished ? "pp" : string.Empty;
        }
    }
}
