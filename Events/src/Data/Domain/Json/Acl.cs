/*
 * Holds a list of integer permission ids, serialized under the key Permissions, and compares by
 * value. Two Acls are equal when both have no permissions, null or empty, or when their lists hold
 * the same ids in the same order. Empty is a shared instance built by the protected constructor
 * with a zero-length list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Events.Data.Domain.Entities;

namespace Events.Data.Domain.Json
{
	public class Acl
	{
		public static readonly Acl Empty = new Acl();

		protected Acl() : this(new List<int>(0))
		{
		}

		public Acl(IReadOnlyList<int> permissions)
		{
			// Only construction rejects null; the public setter can still assign null, which is
			// why IsPermissionEmpty checks for it.
			if ( permissions == null )
				throw new ArgumentNullException(nameof(permissions));

			Permissions = permissions;
		}

		[JsonProperty(nameof(Permissions))]
		public IReadOnlyList<int> Permissions { get; set; }

		/// <summary>
		/// Hash of the ordered permissions, e.g. [1] gives 17*31+1 = 528. Null and empty lists hash
		/// alike, as Equals treats them as equal.
		/// </summary>
		public override int GetHashCode()
		{
			if ( Permissions == null )
				return 17;

			unchecked
			{
				int hash = 17;

				foreach ( var permission in Permissions )
				{
					hash = ( hash * 31 ) + permission.GetHashCode();
				}

				return hash;
			}
		}

		public override bool Equals(object obj)
		{
			return Equals(this, obj as Acl);
		}

		public static bool Equals(Acl acl1, Acl acl2)
		{
			// This also returns true when both arguments are null.
			if ( ReferenceEquals(acl1, acl2) )
				return true;

			if ( acl1 == null || acl2 == null )
				return false;

			var acl1IsEmpty = acl1.IsPermissionEmpty;
			var acl2IsEmpty = acl2.IsPermissionEmpty;

			if ( acl1IsEmpty && acl2IsEmpty )
				return true;

			if ( acl1IsEmpty || acl2IsEmpty )
				return false;

			// Order matters: [1,2] and [2,1] are not equal, and duplicates count.
			return acl1.Permissions.SequenceEqual(acl2.Permissions);
		}

		private bool IsPermissionEmpty => Permissions == null || Permissions.Count == 0;
	}

}
