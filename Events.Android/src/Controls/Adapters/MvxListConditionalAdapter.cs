/*
 * Lets a bound list use a different row template for each item: a caller-supplied selector is
 * called with the item, and its result is passed as the template id when the base adapter creates
 * the row view.
 */
using System;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android.Controls.Adapters
{
    /// <remarks>
    /// http://stackoverflow.com/questions/23053742/cant-use-2-row-templates-in-mvx-observable-list-view
    /// </remarks>
    internal class MvxListConditionalAdapter<TItem> : MvxAdapterWithChangedEvent 
    {
        public MvxListConditionalAdapter(Context context) : base(context) { }
        public MvxListConditionalAdapter(Context context, ItemTemplateSelector templateSelector) : base(context) {
            this.TemplateSelector = templateSelector;
        }

        public delegate int ItemTemplateSelector(TItem item);
        public ItemTemplateSelector TemplateSelector { get; set; }
        protected virtual int TemplateForItem(object item)
        {
            if (this.TemplateSelector == null)
                throw new InvalidOperationException("TemplateSelector is null. Can't get template for item.");
            // The item is cast to TItem, so an item of another type throws InvalidCastException.
            return this.TemplateSelector((TItem)item);
        }

        protected override View GetBindableView (View convertView, object dataContext, int templateId)
        {
            return base.GetBindableView (convertView, dataContext, this.TemplateForItem (dataContext));
        }
    }
}
