/*
 * SQLite table attribute that passes the given table name straight to TableAttribute and adds
 * nothing.
 */
using SQLite;

namespace Events
{
    public class ClientTableAttribute : TableAttribute
    {
        public ClientTableAttribute(string name) : base(name)
        {
        }
    }
}
