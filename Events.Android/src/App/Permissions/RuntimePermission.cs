/*
 * Wraps Android permission name strings in a class whose instances compare by name, with shared
 * instances for common permissions and ValueOf for any other name.
 */
using System;
using Android;
using All = Android.Manifest.Permission;

namespace Events.Android.App.Permissions {
	[System.Diagnostics.DebuggerDisplayAttribute("RuntimePermission: {Name}")]
	public sealed class RuntimePermission : IEquatable<RuntimePermission> {
		private RuntimePermission(string name) {
			Name = name;
		}

		/// <summary>
		/// The name of the permission.
		/// </summary>
		public string Name { get; }
        
        public override string ToString()
        {
            return string.Format("[Permission: {0}]", Name);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RuntimePermission);
        }

        public override int GetHashCode() {
            // The hash depends only on Name, so instances that are equal share a hash; a null Name
            // throws here.
            return 11 + (13 * Name.GetHashCode());
        }

		public bool Equals(RuntimePermission other)
		{
            // Compares names by ordinal string equality, so separately created instances with the
            // same name are equal; a null argument gives false.
            return (other != null) && other.Name.Equals(Name);
		}

        public static RuntimePermission ValueOf(string name)
        {
            // Each call creates a new instance instead of returning a matching static field;
            // equality still holds through Name.
            return new RuntimePermission(name);
        }

        public static readonly RuntimePermission Camera = new RuntimePermission(All.Camera);
        public static readonly RuntimePermission ReadProfile = new RuntimePermission(All.ReadProfile);
		public static readonly RuntimePermission ReadContacts = new RuntimePermission(All.ReadContacts);
		public static readonly RuntimePermission AccessFineLocation = new RuntimePermission(All.AccessFineLocation);
        public static readonly RuntimePermission AccessCoarseLocation = new RuntimePermission(All.AccessCoarseLocation);
    }
}
