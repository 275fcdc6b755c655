/*
 * Feeds an Android fast-scroll index for the contacts list. Items are grouped by the first
 * character of their OrderString, and each group is one section. Section and position lookups are
 * computed from the group sizes in grouping order, and rows are created as ContactListItemView for
 * MvvmCross binding.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Java.Lang;

using Events.ViewModels;

using Events.Utils;

using Android.Content;
using Android.Widget;
using Events.IOC;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

using String = Java.Lang.String;

namespace Events.Android.Controls.Adapters
{
    public class ContactsIndexedAdapter : MvxAdapter, ISectionIndexer
    {
        public ContactsIndexedAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        static readonly List<ContactsListItem> _emtyList = new List<ContactsListItem>(0);

        private ILookup<char, ContactsListItem> _items;

        protected override void SetItemsSource(IEnumerable itemsSource)
        {
            if(itemsSource != null)
            {
                // Groups keep the order in which keys first appear, and all items with a key are
                // counted together even if scattered. Positions therefore line up with rows only
                // when the source is already sorted by OrderString. '-' is the fallback key given
                // for an OrderString with no first character.
                _items = itemsSource.Cast<ContactsListItem>().ToLookup(c => c.OrderString.FirstOrDefault('-'));
            }
            else
            {
                // A null source yields an empty lookup, so the section methods work without a null
                // check.
                _items = _emtyList.ToLookup(i => '\0');
            }

            base.SetItemsSource(itemsSource);
        }

        public int GetPositionForSection(int section)
        {
            // Sums the sizes of the groups before the section, capped at the group count; with
            // groups of 3, 2 and 4, section 2 gives 5 and section 10 gives 9.
            return Enumerable.Range(0, System.Math.Min(section, _items.Count()))
                .Select(i => _items.ElementAt(i))
                .Sum(g => g.Count());
        }

        public int GetSectionForPosition(int position)
        {
            int totalCount = 0;
            for(int i = 0; i < _items.Count(); i++)
            {
                // With groups of 3, 2 and 4, position 4 passes the first group (total 3) and stops
                // in the second because 5 > 4, returning 1.
                int tempTotalCount = totalCount + _items.ElementAt(i).Count();

                if(tempTotalCount > position)
                {
                    return i;
                }
                totalCount = tempTotalCount;
            }

            // Positions past the last row map to the last section; with no groups this returns -1.
            return _items.Count() - 1;
        }

        public Java.Lang.Object[] GetSections()
        {
            return _items
                .Select(g => g.Key.ToString())
                .Select(str => new String(str))
                .ToArray();
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, int templateId)
        {
            return new ContactListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, templateId);
        }
    }
}
