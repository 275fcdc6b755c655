/*
 * A selectable items view: a bindable items source, the current selection, selection by position
 * and a selection-changed event.
 */
using System;
using System.Collections;

using Android.Views;

namespace Events.Android.Controls
{
	internal interface IItemsContainer
	{
		event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;

		Java.Lang.Object SelectedItem { get; }

		IEnumerable ItemsSource { get; set; }

		void SetSelection(int position);
	}
}
