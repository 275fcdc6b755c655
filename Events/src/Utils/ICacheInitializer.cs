/*
 * One call that sets up the cache, taking and returning nothing.
 */
namespace Events.Utils
{
    public interface ICacheInitializer
    {
        void InitializeCache();
    }
}
