/*
 * Wraps NotificationsContent.json as a list of notification entities, which Apply merges through
 * the session. GetResourceLoader returns null because there are no resources to fetch.
 */
using System;
using System.Collections.Generic;
using Events.DAL.Merger;
using Events.DAL.Repository;
using Events.Domain.Entities;
using MvvmCross.Platform;
using Newtonsoft.Json;

namespace Events.Services.Update
{
    [Update("NotificationsContent.json", false)]
    internal sealed class NotificationsUpdate : IUpdate
    {
        private readonly List<NotificationEntity> _content;

        private NotificationsUpdate(string json)
        {
            // Json.NET parses the text straight into the list. A JSON null gives a null list,
            // which makes CanUpdate false.
            _content = JsonConvert.DeserializeObject<List<NotificationEntity>>(json);
        }

        [UpdateFromTxtFactoryMethod]
        public static NotificationsUpdate FromJsonString(string json)
        {
            return new NotificationsUpdate(json);
        }

        public bool CanUpdate
        {
            get { return _content != null; }
        }

        public void Apply(IUnitOfWork session)
        {
            IMergerFactory mergerFactory = Mvx.Resolve<IMergerFactory>();

            mergerFactory.NewMerger<NotificationEntity>().Merge(session, _content);
        }

        public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
        {
            return null;
        }
    }
}
