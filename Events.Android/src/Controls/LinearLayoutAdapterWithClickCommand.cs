/*
 * A list adapter that sets itself as the click listener of each templated item view and runs
 * ItemClick with the clicked item's data context. It also records every view produced by the
 * public GetView and raises ViewCreated for it. A handler added later first receives every
 * recorded event, so subscribers also see views created before they attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using Android.Content;
using Android.Views;
using Android.Widget;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;

namespace Events.Android.Controls
{
	internal class LinearLayoutAdapterWithClickCommand : MvxAdapterWithChangedEvent, View.IOnClickListener
	{
		public sealed class ViewCreatedEventArgs : EventArgs
		{
			public ViewCreatedEventArgs (int position, View view, ViewGroup parent)
			{
				Position = position;
				View = view;
				Parent = parent;
			}

			public int Position { get; private set; }

			public View View { get; private set; }

			public ViewGroup Parent { get; private set; }
		}

		/// <summary>
		/// The list grows with each GetView call, in creation order; nothing in this class removes
		/// entries.
		/// </summary>
		private readonly LinkedList<ViewCreatedEventArgs> _vewCreatedEvents = new LinkedList<ViewCreatedEventArgs> ();
		private readonly List<EventHandler<ViewCreatedEventArgs>> _viewCreatedHandlers = new List<EventHandler<ViewCreatedEventArgs>> ();

		public LinearLayoutAdapterWithClickCommand(Context context) : base(context)
		{				
		}			

		public event EventHandler<ViewCreatedEventArgs> ViewCreated
		{
			add {
				// The replay runs before the handler is stored, so it gets each past event once
				// here and later events from GetView.
				foreach(ViewCreatedEventArgs e in _vewCreatedEvents){
					value.Invoke(this, e);
				}
				_viewCreatedHandlers.Add(value);
			} 

			remove{ _viewCreatedHandlers.Remove(value); }
		}

		public ICommand ItemClick { get; set; }

		protected override View GetView (int position, View convertView, ViewGroup parent, int templateId)
		{
			var view = base.GetView (position, convertView, parent, templateId);
			// Every view built from a template routes its clicks to OnClick below, replacing any
			// listener the view already had.
			view.SetOnClickListener (this);
			return view;
		}				

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var view = base.GetView (position, convertView, parent);
			var eventArgs = new ViewCreatedEventArgs (position, view, parent);
			_vewCreatedEvents.AddLast (eventArgs);
			_viewCreatedHandlers.ForEach (handler => handler (this, eventArgs));
			return view;
		}

		void View.IOnClickListener.OnClick (View v)
		{			 		
			// A click does nothing if the view is not an MvvmCross data consumer or ItemClick is
			// null. Otherwise the item's DataContext becomes the command parameter.
			var consumer = v as IMvxDataConsumer;
			if (consumer == null)
				return;

			var cmd = this.ItemClick;
			if (cmd == null) {
				return;
			}

			cmd.Execute(consumer.DataContext);
		}			
	}
}
