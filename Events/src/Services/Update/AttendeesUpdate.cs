/*
 * Supplies an attendees update that always reports it can update, yet returns no resource loader
 * and applies nothing. Instances are built only through the static Create method via the IoC
 * container.
 */
namespace Events.Services.Update
{
    using System;
    using MvvmCross.Platform;

    internal class AttendeesUpdate : IUpdate
    {
        private AttendeesUpdate()
        {
        }

        public static AttendeesUpdate Create()
        {
            return Mvx.IocConstruct<AttendeesUpdate>();
        }

        public bool CanUpdate => true;

        public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
        {
            return null;
        }

        public void Apply(DAL.Repository.IUnitOfWork ignored)
        {
            
        }
    }
}
