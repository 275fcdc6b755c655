/*
 * Persists the logged-in user of each conference in the client SQLite database, together with the
 * user's ACL permission ids and contact records. It also maps between the stored row and the
 * UserInfo domain object. Every public method opens a connection lock on the client database path
 * and disposes of it at the end. Writes that touch several rows run in one transaction, which is
 * rolled back and rethrown on failure. A user row is found by conference id, and the ACL and
 * contact rows point to that row's Id through their UserId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Events.DAL.Repository;
using Events.Data.Domain.Json;
using Events.Domain.Entities;
using Events.IOC;
using Events.PlatformBridge;
using Events.Services;
using Events.Services.Login;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using SQLite;

namespace Events.DAL.Accessors
{
	public sealed class UserInfoAccessorSQLite : IUsersAccessor, IUserAclAccessor, IUserContactInfoAccessor
	{
		private readonly ISQLiteConnectionProvider _connectionProvider;
		private readonly IDatabaseProvider _databaseProvider;

		public UserInfoAccessorSQLite(ISQLiteConnectionProvider connectionProvider,
			IDatabaseProvider databaseProvider)
		{
			_connectionProvider = connectionProvider;
			_databaseProvider = databaseProvider;
		}

		public UserInfo FindUserInfo(int conferenceId)
		{
			using (var connectionLock = CreateConnectionLock())
			{
				// ConferenceId has a unique index, so at most one row can match. When none
				// matches, the method returns null without reading permissions.
				var result = connectionLock.Connection.Table<UserInfoSQLite>().Where(user => user.ConferenceId == conferenceId).FirstOrDefault();
				if (result == null)
				{
					return null;
				}

				var permissions = FetchPermissions(connectionLock.Connection, result.Id);
				return CreateUserInfo(result, permissions);
			}
		}

		public void AddOrUpdateUserInfo(int conferenceId, IUserInfo userInfo)
		{
			using (var connectionLock = CreateConnectionLock())
			{
				connectionLock.Connection.BeginTransaction();
				try
				{
					// The entity is built first, so a null userInfo throws inside the transaction
					// and no row has changed when it is rolled back.
					var userEntity = CreateUserEntity(conferenceId, userInfo);

					var existing = FindFirstOrDefaultEntity(connectionLock.Connection, user => user.ConferenceId == conferenceId);
					if (existing != null)
					{
						// Taking the existing Id turns the save into an update of the single row
						// allowed per conference.
						userEntity.Id = existing.Id;
						connectionLock.Connection.Update(userEntity);
					}
					else
					{
						connectionLock.Connection.Insert(userEntity);
					}

					// After Insert, sqlite-net writes the new auto-increment key back into
					// userEntity.Id, so on both paths this holds the stored row's id.
					var userId = userEntity.Id;

					// A null Acl yields no permissions, so the delete below clears all of the
					// user's ACL rows and nothing is reinserted.
					var aclEntities = CreateAclEntities(userId, userInfo.Acl?.Permissions ?? Enumerable.Empty<int>());

					// The permission set is replaced as a whole: old rows are removed before the
					// new set is inserted.
					connectionLock.Connection.Table<UserAcl>().Delete(e => e.UserId == userEntity.Id);
					connectionLock.Connection.InsertAll(aclEntities, runInTransaction:true);

					connectionLock.Connection.Commit();
				}
				catch (Exception)
				{
					connectionLock.Connection.Rollback();
					throw;
				}
			}
		}

		public void DeleteUserInfo(int conferenceId)
		{
			using (var connectionLock = CreateConnectionLock())
			{
				// When no user is stored for the conference, the method returns without starting a
				// transaction.
				var existing = FindFirstOrDefaultEntity(connectionLock.Connection, user => user.ConferenceId == conferenceId);
				if (existing != null)
				{
					connectionLock.Connection.BeginTransaction();
					try
					{
						// Child rows are removed before the user row, so no ACL or contact record
						// is left with the deleted user's id.
						connectionLock.Connection.Table<UserAcl>().Delete(e => e.UserId == existing.Id);
						connectionLock.Connection.Table<UserContactInfoRecord>().Delete(e => e.UserId == existing.Id);
						connectionLock.Connection.Delete<UserInfoSQLite>(existing.Id);
						connectionLock.Connection.Commit();
					}
					catch (Exception)
					{
						connectionLock.Connection.Rollback();
						throw;
					}
				}
			}
		}

		public IList<int> GetPermissions(int userId)
		{
			using (var connectionLock = CreateConnectionLock())
			{
				return FetchPermissions(connectionLock.Connection, userId);
			}
		}

		public void InsertOrReplacePermissions(int userId, IEnumerable<int> permissions)
		{
			using (var connectionLock = CreateConnectionLock())
			{
				connectionLock.Connection.BeginTransaction();
				try
				{
					// Replaces the whole permission set. For example, stored {1,2} and permissions
					// {2,3} leave rows {2,3}, and an empty sequence leaves none.
					connectionLock.Connection.Table<UserAcl>().Delete(e => e.UserId == userId);
					foreach (var permission in permissions)
					{
						var item = new UserAcl { UserId = userId, PermissionId = permission };
						connectionLock.Connection.Insert(item);
					}
					connectionLock.Connection.Commit();
				}
				catch (Exception)
				{
					connectionLock.Connection.Rollback();
					throw;
				}
			}
		}

		/// <summary>
		/// Reconciles the stored contact records of userId with contactInfoList by Id. A record
		/// with Id 0 is new and is inserted, a record with any other Id is updated, and stored
		/// records whose Id is absent from the list are deleted. For example, stored Ids 1, 2 and 3
		/// plus a list holding Id 2 and one Id 0 record updates 2, deletes 1 and 3, and inserts the
		/// new record. New records are inserted with whatever UserId they carry.
		/// </summary>
		public void SaveContactInfo(int userId, IList<UserContactInfoRecord> contactInfoList)
		{
			using (var connectionLock = CreateConnectionLock())
			{
				var ocontactInfoList = FetchUserContactInfo(connectionLock.Connection, userId);

				// These three queries are lazy and are enumerated inside the transaction below;
				// only the stored list has already been loaded.
				var newContactInfoList = contactInfoList.Where(c => c.Id == 0);
				var existingContactInfoList = contactInfoList.Where(c => c.Id != 0);
				var obsoleteContactInfoList =
					ocontactInfoList.Where(oc => !contactInfoList.Any(uc => oc.Id == uc.Id));

				connectionLock.Connection.BeginTransaction();
				try
				{
					foreach (var item in existingContactInfoList)
					{
						connectionLock.Connection.Update(item);
					}
					foreach (var item in obsoleteContactInfoList)
					{
						connectionLock.Connection.Delete<UserContactInfoRecord>(item.Id);
					}

					foreach (var item in newContactInfoList)
					{
						connectionLock.Connection.Insert(item);
					}
					connectionLock.Connection.Commit();
				}
				catch (Exception)
				{
					connectionLock.Connection.Rollback();
					throw;
				}
			}
		}

		List<UserContactInfoRecord> FetchUserContactInfo(SQLiteConnection connection, int userId)
		{
			return connection.Table<UserContactInfoRecord>()
				.Where(e => e.UserId == userId)
				.ToList();
		}

		public IList<UserContactInfoRecord> GetContactInfo(int userId)
		{
			using (var connectionLock = CreateConnectionLock())
			{
				return FetchUserContactInfo(connectionLock.Connection, userId);
			}
		}

		/// <summary>
		/// Rows are loaded first and then projected to their permission ids in memory.
		/// </summary>
		private List<int> FetchPermissions(SQLiteConnection connection, int userId)
		{
			return connection.Table<UserAcl>()
				.Where(e => e.UserId == userId)
				.ToList()
				.Select(e => e.PermissionId)
				.ToList();
		}

		/// <summary>
		/// Resolves the client database path on every call, then asks the provider for a connection
		/// lock on that path.
		/// </summary>
		private SQLiteConnectionLock CreateConnectionLock()
		{
			var dbPath = _databaseProvider.GetClientDatabasePath();
			return _connectionProvider.CreateLock(dbPath);
		}

		private UserInfoSQLite FindFirstOrDefaultEntity(SQLiteConnection connection,
			System.Linq.Expressions.Expression<Func<UserInfoSQLite, bool>> predicate)
		{
			return connection.Table<UserInfoSQLite>().Where(predicate).FirstOrDefault();
		}

		/// <summary>
		/// Flattens the domain object into a row: enums are stored as ints, and Additional is
		/// stored as compact JSON text, or null when absent.
		/// </summary>
		private static UserInfoSQLite CreateUserEntity(int conferenceId, IUserInfo userInfo)
		{
			if (userInfo == null)
			{
				throw new ArgumentNullException(nameof(userInfo));
			}

			return new UserInfoSQLite
			{
				FirstName = userInfo.FirstName,
				LastName = userInfo.LastName,
				Company = userInfo.Company,
				Position = userInfo.Position,
				ThumbnailUrl = userInfo.ThumbnailUrl,
				Pincode = userInfo.Pincode,

				ConferenceId = conferenceId,
				LoginType = (int)userInfo.LoginType,
				Permissions = (int)userInfo.Permissions,
				AdditionalString = userInfo.Additional?.ToString(Newtonsoft.Json.Formatting.None),

				Email = userInfo.Email,
				Phone = userInfo.Phone,
				PrivateInfo = userInfo.PrivateInfo
			};
		}

		private static UserInfo CreateUserInfo(UserInfoSQLite entity,
			List<int> aclPermissions)
		{
			if (entity == null)
			{
				throw new ArgumentNullException(nameof(entity));
			}

			// Reverses CreateUserEntity: stored JSON text is parsed back into a JObject, and the
			// int columns are cast back to their enums.
			var additional = entity.AdditionalString != null ? JObject.Parse(entity.AdditionalString) : null;

			return new UserInfo
			{
				Id = entity.Id,

				FirstName = entity.FirstName,
				LastName = entity.LastName,
				Company = entity.Company,
				Position = entity.Position,
				ThumbnailUrl = entity.ThumbnailUrl,
				Pincode = entity.Pincode,

				ConferenceId = entity.ConferenceId,
				LoginType = (LoginType)entity.LoginType,
				Permissions = (UserPermissions)entity.Permissions,

				Additional = additional,
				Acl = new Acl(aclPermissions),

				Email = entity.Email,
				Phone = entity.Phone,
				PrivateInfo = entity.PrivateInfo
			};
		}

		/// <summary>
		/// Builds one UserAcl row per permission id, all tied to userId; duplicate ids in the input
		/// give duplicate rows.
		/// </summary>
		private static List<UserAcl> CreateAclEntities(int userId,
			IEnumerable<int> permissions)
		{
			if (permissions == null)
			{
				throw new ArgumentNullException(nameof(permissions));
			}

			return permissions
				.Select(p => new UserAcl { UserId = userId, PermissionId = p })
				.ToList();
		}
	}

	/// <summary>
	/// Row in the client users table. The unique ConferenceId index allows one user per conference,
	/// and Pincode is declared with a maximum length of 10.
	/// </summary>
	[ClientTable("users")]
	internal sealed class UserInfoSQLite
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		[Indexed(Unique = true)]
		public int ConferenceId { get; set; }
		public int LoginType { get; set; }
		public int Permissions { get; set; }

		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Company { get; set; }
		public string Position { get; set; }
		public string ThumbnailUrl { get; set; }
		[MaxLength(10)]
		public string Pincode { get; set; }

		public string Email { get; set; }
		public string Phone { get; set; }
		public string PrivateInfo { get; set; }

		public string AdditionalString { get; set; }
	}
}
