/*
 * A context type that adds only a public parameterless constructor to EVContext.
 */
namespace Events
{    
    public sealed class EVAppContext : EVContext
    {
        public EVAppContext() { }
    }
}
