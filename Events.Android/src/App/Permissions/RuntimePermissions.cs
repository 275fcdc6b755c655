/*
 * Groups runtime permissions with an optional title and explanation that are meant to be shown
 * together. It enumerates every permission it holds, and NotGrandedPermissions filters them down
 * to those the given context has not been granted.
 */
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.Content;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Events.Android.App.Permissions
{
    public sealed class RuntimePermissions : IEnumerable<RuntimePermission>
    {
        private readonly List<RuntimePermission> _permissions;

        private readonly string _title;
        private readonly string _explanation;

        /// <summary>
        /// Passes null title and explanation, so HasExplanationAndTitle is false for groups built
        /// this way.
        /// </summary>
        public RuntimePermissions(params RuntimePermission[] permissions) : this(null, null, permissions) { }

        /// <summary>
        /// ToList builds a new list from the params array before it reaches the main constructor.
        /// </summary>
        public RuntimePermissions(string title, string explanation, params RuntimePermission[] permissions)
            : this(title, explanation, permissions.ToList())
        { }

        public RuntimePermissions(string title, string explanation, List<RuntimePermission> permissions)
        {
            _title = title;
            _explanation = explanation;
            // The caller's list itself is kept, so changes the caller makes to it later show up in
            // enumeration.
            _permissions = permissions;
        }

        public bool HasExplanationAndTitle
        {
            get
            {
                // Both texts are required; a title without an explanation counts as having
                // neither.
                return _title != null && _explanation != null;
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
        }

        public string Explanation
        {
            get
            {
                return _explanation;
            }
        }

        public IEnumerable<RuntimePermission> NotGrandedPermissions(Context context)
        {
            // Evaluated lazily: each enumeration checks the permissions again against the current
            // grant state. An empty group yields nothing.
            return _permissions.Where(p => ContextCompat.CheckSelfPermission(context, p.Name) != Permission.Granted);
        }

        public IEnumerator<RuntimePermission> GetEnumerator()
        {
            return _permissions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
