/*
 * Syncs questions and their likes by conference and app id. Questions for an event are listed
 * sorted, counted as a long, added and deleted; likes are found for a question, added, deleted or
 * listed for an event and app id. UpdateQuestionsUser takes a conference and a pin code.
 */
using System.Threading.Tasks;

namespace Events.Services.MobileServiceSync
{
    using System.Collections.Generic;
    using Events.Domain.Entities;

    public interface IQuestionsSyncService
    {
        Task<bool> SyncQuestionsAndLikesAsync(int conferenceId, string appId);
        Task<IEnumerable<Questions>> GetAllSortedQuestionsAsync(int conferenceId, int eventId);
        Task<long> GetNumberOfQuestionsAsync(int conferenceId, int eventId);
        Task AddQuestionAsync(Questions eventQuestion);
        Task DeleteQuestionAsync(Questions eventQuestion);
        Task<QuestionLike> FindQuestionLikeAsync(Questions question);
        Task AddQuestionLikeAsync(QuestionLike like);
        Task DeleteQuestionLikeAsync(QuestionLike like);
        Task<IEnumerable<QuestionLike>> GetQuestionLikesAsync(int conferenceId, int eventId, string appId);
        Task UpdateQuestionsUser(int conferenceId, string pinCode);
    }
}
