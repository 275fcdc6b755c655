/*
 * Registers the component named "Favorites" for lookup by ComponentFactory, giving its segment
 * image name and FavoritesListViewModel as its view model type.
 */
using System;
using Events.ViewModels;

namespace Events.Components.Impl
{
    [Component("Favorites")]
    public sealed class FavoritesComponent : GenericXmlComponent
    {
        public FavoritesComponent() : base()
        {
        }

        protected override string SegmentImageName
        {
            get { return "ic_favorites"; }
        }

        protected override Type ViewModelType
        {
            get
            {
                return typeof(FavoritesListViewModel);
            }
        }
    }
}
