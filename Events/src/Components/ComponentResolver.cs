/*
 * Looks up the UI components of a conference and keeps a lock-guarded registry of component
 * groups. Each group is stored under the string form of its hash code and fetched back by that
 * same string. Find collects components whose runtime type equals T exactly. It takes them first
 * from the top-level list, then from the subcomponents of top-level SegmentComponent entries.
 */
using System.Collections.Generic;
using System.Linq;
using Events.AppSettings;
using Events.Components.Impl;
using Events.Conference;
using Events.Extensions;

namespace Events.Components
{
    public class ComponentResolver : IComponentResolver
    {
        private IDictionary<string, UIComponentGroup> register = new Dictionary<string, UIComponentGroup>();

        #region IComponentResolver implementation

        public void RegisterComponent(UIComponentGroup component)
        {
            lock (register)
            {
                // Two groups with the same hash code share a key, so the later registration
                // replaces the earlier one.
                register[component.GetHashCode().ToString()] = component;
            }
        }

        public UIComponentGroup ComponentWithHash(string hash)
        {
            lock (register)
            {
                UIComponentGroup result;
                // An unknown hash leaves result at its default value, which is returned instead of
                // throwing.
                register.TryGetValue(hash, out result);
                return result;
            }
        }

        public IEnumerable<T> Find<T>(IConference conference) where T : UIComponent
        {
            // The Equals comparison matches the exact runtime type, so instances of subclasses of
            // T are not returned.
            var directComponents = conference.Settings.UIComponents
                                         .Where(c => typeof(T).Equals(c.GetType()))
                                         .Cast<T>()
                                         .ToList();
            // Only one level is searched, since segments inside a segment's subcomponents are not
            // unpacked; these matches come after the top-level ones.
            var addComponents = conference.Settings.UIComponents
                                         .Where(c => typeof(SegmentComponent).Equals(c.GetType()))
                                         .Cast<SegmentComponent>()
                                         .SelectMany(seg => seg.Subcomponents)
                                         .Where(sub => typeof(T).Equals(sub.GetType()))
                                         .Cast<T>();
            directComponents.AddRange(addComponents);
            return directComponents;
        }

        public T FindFirstOrDefault<T>(IConference conference) where T : UIComponent
        {
            var directComponents = Find<T>(conference);

            return directComponents.FirstOrDefault();
        }

        #endregion
    }
}
