using System.Collections.Generic;
using Events.Domain;

namespace Events.DAL
{
    /// <summary>
    /// The gallery images.
    /// </summary>
    public interface IAfterpartyAccessor
    {
        List<GalleryItemEntity> All();
    }
}
