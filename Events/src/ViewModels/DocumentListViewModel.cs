/*
 * Lists every stored document as a DocumentViewModel, loading them all once in the constructor
 * from the document accessor. Each item is built by the MvvmCross container so its services are
 * injected. It is then initialised with its entity, because those view models need Init before
 * use.
 */
using System.Linq;
using Events.Components.Impl;
using Events.DataBindings;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using MvvmCross.Platform;

namespace Events.ViewModels
{
    public sealed class DocumentListViewModel : BaseListViewModel<DocumentViewModel>
    {
        public DocumentListViewModel()
        {
            var all = Mvx
                .Resolve<IDocumentAccessor>()
                .All()
                .Select(CreateDocumentViewModel);
            
            Items = new SimpleObservableCollection<DocumentViewModel>(all);
        }

        private static DocumentViewModel CreateDocumentViewModel(DocumentEntity e)
        {
            var documentViewModel = Mvx.IocConstruct<DocumentViewModel>();
            documentViewModel.Init(e);
            return documentViewModel;
        }


        public override string Title
        {
            get
            {
                // Uses the name of the current conference's documents component when one is
                // configured and non-empty, otherwise the localised default.
                var component = Mvx.GetSingleton<IConferenceManager>().CurrentConference.Settings.GetComponent(typeof(DocumentsComponent)) as DocumentsComponent;
                if (component != null)
                {
                    return string.IsNullOrEmpty(component.Name) ? Strings.Title_documents : component.Name;
                }
                
                return Strings.Title_documents;
            }
        }

        /// <summary>
        /// Propagates the flag to each item so their download handlers skip alerts and auto-opening
        /// while the list is off screen.
        /// </summary>
        public void SetGoneFromScreen(bool value)
        {
            foreach (var item in Items)
            {
                item.GoneFromScreen = value;
            }
        }

        public override string ScreenName
        {
            get
            {
                return "Documents";
            }
        }
    }
}
