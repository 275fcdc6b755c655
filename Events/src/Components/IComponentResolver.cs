/*
 * Declares how component groups are registered, fetched by a hash string, and searched by
 * component type for a conference.
 */
using System.Collections.Generic;
using Events.Conference;

namespace Events.Components
{
    public interface IComponentResolver
    {
        void RegisterComponent(UIComponentGroup component);

        UIComponentGroup ComponentWithHash(string hash);

        IEnumerable<T> Find<T>(IConference conference) where T : UIComponent;
    }
}
