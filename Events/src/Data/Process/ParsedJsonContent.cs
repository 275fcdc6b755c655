/*
 * Maps each string key to a list of entities, adding nothing to Dictionary.
 */
using System.Collections.Generic;
using Events.Data.Process;
using Events.Domain.Entities;

namespace Events.Data.Process
{
    public class ParsedJsonContent : Dictionary<string, List<Entity>>
    {
    }
}
