/*
 * Base for a context that supplies an identifier and a root directory. They default to the string
 * default and the platform's local app path, and subclasses may override either one.
 */
using Events.PlatformBridge;
using MvvmCross.Plugins.File;
using MvvmCross.Platform;

namespace Events
{
    public abstract class EVContext
    {
        protected readonly IMvxFileStore _fileStore;
        protected readonly IPlatformPathProvider _pathProvider;
        private const string DefaultId = "default";

        protected EVContext()
        {
            // Both services are resolved from the MvvmCross container in the constructor, so they
            // must be registered before any context is created.
            _fileStore = Mvx.Resolve<IMvxFileStore>();
            _pathProvider = Mvx.Resolve<IPlatformPathProvider>();
        }

        public virtual string Id => DefaultId;
        protected string AppRoot => _pathProvider.LocalPath;
        public virtual string Root => AppRoot;
    }
}
