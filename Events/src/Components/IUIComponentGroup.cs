/*
 * Abstract base for a UI component that holds child components. It keeps a Subcomponents list and
 * an Id, and leaves adding children, validation, initialization, view model type, bundle, name and
 * icon to subclasses.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;

namespace Events.Components
{
    public abstract class IUIComponentGroup : IUIComponent
    {
        /// <summary>
        /// The setter is protected and nothing here creates the list, so a subclass must assign it
        /// before children are added.
        /// </summary>
        public List<IUIComponent> Subcomponents { get; protected set; }
        public string Id { get; set; }

        #region Overridable

        public abstract void AddSubcomponent(IUIComponent subComponent);

        public abstract Type ViewModelType { get; }

        public abstract MvxBundle Bundle { get; }
        public abstract bool IsValid();

        public abstract void InitComponent();
        public abstract string SegmentImageName { get; }


        public abstract string Name { get; set; }
        public abstract string Icon { get; }
        #endregion
    }
}
