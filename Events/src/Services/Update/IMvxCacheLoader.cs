/*
 * Downloads one url into the cache and returns a bool result.
 */
using System.Threading.Tasks;

namespace Events.Services.Update
{
    public interface IMvxCacheLoader
    {
        Task<bool> DownloadToCache(string url);
    }
}
