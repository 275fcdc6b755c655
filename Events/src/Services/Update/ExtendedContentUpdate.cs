/*
 * Applies the ExtendedUpdatedContent JSON. Apply merges after-party gallery images, time curvature
 * entries and documents through the session, in that order. GetResourceLoader queues the gallery
 * image URLs for download, and CanUpdate is true only when parsing returned content.
 */
using Events.Data.Domain;
using Events.Data.Domain.Json;
using Events.DAL.Merger;
using Events.DAL.Repository;
using MvvmCross.Platform;
using System;
using System.Linq;

namespace Events.Services.Update
{
    [Update("ExtendedUpdatedContent.json", false)]
    internal sealed class ExtendedContentUpdate : IUpdate
    {
        private readonly UpdatedExtendedContent _content;

        private ExtendedContentUpdate(UpdatedExtendedContent content)
        {
            _content = content;
        }

        [UpdateFromTxtFactoryMethod]
        public static ExtendedContentUpdate FromJsonString(string json)
        {
            return new ExtendedContentUpdate(UpdatedExtendedContent.FromString(json));
        }

        public void Apply(IUnitOfWork session)
        {
            IMergerFactory mergerFactory = Mvx.Resolve<IMergerFactory>();

            mergerFactory.NewMerger<Events.Domain.GalleryItemEntity>().Merge(session, _content.AfterpartyImages);
            mergerFactory.NewMerger<Events.Domain.Entities.TimeCurvatureEntity>().Merge(session, _content.TimeCurvatures);
            mergerFactory.NewMerger<Events.Domain.Entities.DocumentEntity>().Merge(session, _content.Documents);
        }

        public bool CanUpdate
        {
            get { return _content != null; }
        }

        public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
        {
            var resourceLoader = new ResourceLoader(context);

            // Each gallery item's ImageUrl is wrapped with RemoteFile.FromUrl and queued as a
            // HelpImages resource, without forcing.
            resourceLoader.AddResourceTask(_content.AfterpartyImages.Select(e => RemoteFile.FromUrl(e.ImageUrl)), ResourceType.HelpImages, false);

            return resourceLoader;
        }
    }
}
