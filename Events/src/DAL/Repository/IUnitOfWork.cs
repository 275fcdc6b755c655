using System;

namespace Events.DAL.Repository
{
    /// <summary>
    /// A database session shared by the repositories made for it. Save commits its changes;
    /// disposing it without Save rolls them back.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        void Save();
    }
}
