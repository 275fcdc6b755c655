/*
 * Loads home page sections either from the local store or from the network. FetchAsync replaces
 * every stored section with the fetched ones, so a later GetCachedSectionsAsync returns that
 * latest fetch.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Events.Conference;
using Events.DAL.Accessors.Interface;
using Events.Data.DTO;

namespace Events.Net
{
	internal sealed class ConferencesHomePageLoader
	{
	    private readonly IConferencesHomePageDAO _homePageDao;
	    private readonly IConferenceAccessor _accessor;

	    public ConferencesHomePageLoader(IConferencesHomePageDAO homePageDao, IConferenceAccessor accessor)
	    {
	        _homePageDao = homePageDao;
	        _accessor = accessor;
	    }

	    public Task<List<ConferenceHomeSection>> GetCachedSectionsAsync(CancellationToken cancellation)
	    {
	        // Runs the store read on a thread-pool thread; cancellation is checked only after the
	        // read, so a cancelled call still performs it and then throws.
	        return Task.Run(() =>
	        {
	            var sectionsResult = _accessor.GetAllSections();
	            cancellation.ThrowIfCancellationRequested();
                return sectionsResult;
	        });
	    } 

		public async Task<IList<ConferenceHomeSection>> FetchAsync(CancellationToken cancellation)
		{
		    var sections = await _homePageDao.FetchConferencesHomePageAsync(cancellation);

            // All stored sections are removed before the fetched ones are inserted one by one.
            _accessor.DeleteAllSections();

            foreach(var item in sections)
            {
                _accessor.InsertSection(item);
            }

            // Checked only after the store has been rewritten, so a cancelled fetch still updates
            // the cache before throwing.
            cancellation.ThrowIfCancellationRequested();

		    return sections;
		}
	}
}
