namespace Events.Services
{
    public interface IFileOpenService
    {
        /// <summary>
        /// Opens a file by its full path; name is the name to show for it.
        /// </summary>
        void OpenFile(string fullPath, string name);

        /// <summary>
        /// Determines does the application supports opening this file
        /// </summary>
        bool IsFileSupported(string fileName);
    }
}
