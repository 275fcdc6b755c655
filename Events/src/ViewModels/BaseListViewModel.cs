/*
 * Base for list screens. It holds the item collection and the loading flag, and derives an empty
 * state from both.
 */
using System.Linq;
using Events.DataBindings;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    public abstract class BaseListViewModel<T> : BaseViewModel
    {
        #region State

        private IObservableCollection<T> _items;
        private bool _isLoading;

        #endregion

        #region Lifecycle

        protected BaseListViewModel()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// False while loading; otherwise true when Items is null or has no elements, for example
        /// when it is not loading and the collection is empty.
        /// </summary>
        public virtual bool IsEmpty 
        {
            get { return !IsLoading && (Items == null || !Items.Any()); }
        }
        public virtual bool IsLoading 
        {
            get { return _isLoading;}
            set
            {
                // Notifications are raised only on a real change, and IsEmpty is raised too
                // because it depends on this flag.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => IsEmpty);
            }
        }
        public virtual IObservableCollection<T> Items 
        {
            get { return _items;}
            set
            {
                // Notifies even when the same reference is assigned again.
                _items = value; 
                RaisePropertyChanged(() => Items);
                RaisePropertyChanged(() => IsEmpty);
            }
        }
        public virtual MvxCommand<T> ItemSelectedCommand
        {
            // Built fresh on each read, with no action and a check that always returns false, so
            // selection stays disabled unless a subclass overrides it.
            get { return new MvxCommand<T>(null,listItem=>false); }
        }

        #endregion

    }
}
