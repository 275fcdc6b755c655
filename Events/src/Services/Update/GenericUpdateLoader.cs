/*
 * Loads one named conference file through the base UpdateLoader and turns its text into an update
 * with a supplied factory function.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Events.Services.Update
{
    internal class GenericUpdateLoader<TIUpdate> : UpdateLoader<TIUpdate> where TIUpdate : class, IUpdate
    {
        private readonly string _serverFileName;
        private readonly Func<string, TIUpdate> _factoryMethod;

        public GenericUpdateLoader(Uri baseUpdateUri, string serverFileName, Func<string, TIUpdate> updateFromJsonStringFactoryMethod) : base(baseUpdateUri)
        {
            _serverFileName = serverFileName;
            _factoryMethod = updateFromJsonStringFactoryMethod;
        }

        public override async Task<TIUpdate> LoadUpdateAsync(CancellationToken ct)
        {
            string json = await LoadConferenceFile(_serverFileName,ct);

            // If cancellation was requested while the file loaded, the text is dropped and null is
            // returned; otherwise the factory parses it.
            return ct.IsCancellationRequested ? null : _factoryMethod.Invoke(json);
        }
    }
}
