/*
 * Shared SQLite constants; InvalidId is -1.
 */
namespace Events.Services
{
    public static class SQLiteValues
    {
        public const int InvalidId = -1;
    }
}
