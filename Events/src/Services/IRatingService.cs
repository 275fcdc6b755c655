/*
 * Ratings for reports: submit one, read the user's own synchronously, and fetch the total
 * asynchronously.
 */
using System.Threading.Tasks;

namespace Events.Services
{
	public interface IRatingService
	{
		Task StartAsync();

		Task SubmitRatingAsync(int reportId, float rating);

		float? GetUserRating(int reportId);

		Task<float?> GetTotalRatingAsync(int reportId);
	}
}
