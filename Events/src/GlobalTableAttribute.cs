/*
 * Names an entity's SQLite table by passing the name to SQLite's TableAttribute.
 */
namespace Events
{
    public class GlobalTableAttribute : SQLite.TableAttribute
    {
        public GlobalTableAttribute (string name)
            : base (name)
        { }
    }
}
