/*
 * Wraps a question entity for display (text, asker, timestamp) and tracks whether the current
 * device has liked it. Like and UnLike move a local adjustment, capped at -1..1, that is added to
 * the stored like count, so the shown count changes without reloading the entity. Assigning
 * QuestionLike raises change notifications for both Liked and LikeCount. IsCurrentUserQuestion
 * compares the device id from the injected service with the question's application id.
 */
using System;
using Events.Domain.Entities;

namespace Events.ViewModels
{
    public sealed class EventQuestionViewModel : BaseViewModel
    {
        readonly Questions _question;
        readonly IDeviceIdService _device;
        /// <summary>
        /// Local delta added on top of the stored count; Like and UnLike keep it between -1 and 1,
        /// so repeated clicks never move the count by more than one.
        /// </summary>
        int _likesCountAdjustment;
        QuestionLike _questionLike;

        public EventQuestionViewModel(Questions question, IDeviceIdService device, QuestionLike like = null)
        {
            _question = question;
            _device = device;
            QuestionLike = like;
        }

        #region Binding Properties

        public string Id { get { return _question.Id; } }

        public string QuestionText { get { return _question.Question; } }

        public string QuestionAsker { get { return _question.UserName; } }

        public int LikeCount
        {
            get
            {
                var result = _question.LikeCount;
                result += _likesCountAdjustment;

                // Clamps the edges of the sum: stored 0 with adjustment -1 gives -1, shown as 0
                // when not liked; a question built with an existing like but a stored count of 0
                // shows 1.
                if (!Liked && result == -1)
                    result = 0;
                if (Liked && result == 0)
                    result = 1;

                return result;
            }
        }

        public bool Liked { get { return QuestionLike != null; } }

        public bool IsCurrentUserQuestion
        {
            get
            {
                var deviceId = _device.DeviceId;
                // Without a device id no question counts as the user's own.
                if (deviceId == null)
                    return false;

                return deviceId == _question.ApplicationId;
            }
        }

        public DateTime UpdatedAt { get { return _question.Timestamp; } }


        public QuestionLike QuestionLike
        {
            get { return _questionLike; }
            private set
            {
                // Reference comparison, so assigning the same like object again raises no
                // notifications.
                if (_questionLike == value) 
                    return;

                _questionLike = value;
                RaisePropertyChanged(() => Liked);
                RaisePropertyChanged(() => LikeCount);
            }
        }

        #endregion

        public void Like(QuestionLike like)
        {
            _likesCountAdjustment = Math.Min(1,_likesCountAdjustment + 1);
            QuestionLike = like;
        }

        public void UnLike()
        {
            _likesCountAdjustment = Math.Max(-1, _likesCountAdjustment - 1);
            QuestionLike = null;
        }

        internal Questions Model { get { return _question; } }
    }
}
