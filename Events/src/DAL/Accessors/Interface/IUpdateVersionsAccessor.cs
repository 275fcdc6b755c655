namespace Events.DAL.Accessors.Interface
{
    /// <summary>
    /// Versions of the downloaded update files, per name and locale.
    /// </summary>
    public interface IUpdateVersionsAccessor
    {
        UpdateInfo GetInfo(string name, string locale);

        void AddOrUpdate(UpdateInfo info);

        void ClearAll(string name);

        void ClearAllNotMatchingLocale(string name, string locale);
    }
}
