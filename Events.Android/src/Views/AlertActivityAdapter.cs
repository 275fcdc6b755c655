/*
 * Starts every alert handler of an IAlertHandlerView activity when it resumes and stops them all
 * when it pauses, after the base adapter has handled each event. Activities that do not implement
 * the interface are ignored, so the handlers run only between resume and pause.
 */
using System;
using MvvmCross.Platform.Droid.Views;
using Events.Android.Utils;

namespace Events.Android.Views
{
	public class AlertActivityAdapter
		: MvxBaseActivityAdapter
	{
		public AlertActivityAdapter(IMvxEventSourceActivity eventSource)
			: base(eventSource)
		{
		}

		private IAlertHandlerView AlertHandlerView
		{
			get { return Activity as IAlertHandlerView; }
		}

		protected override void EventSourceOnResumeCalled(object sender, EventArgs eventArgs)
		{
			base.EventSourceOnResumeCalled(sender, eventArgs);

			var handlerView = AlertHandlerView;
			if (handlerView != null)
			{
				foreach (var alertHandler in handlerView.AlertHandlers)
					alertHandler.Start();
			}
		}

		protected override void EventSourceOnPauseCalled(object sender, EventArgs eventArgs)
		{

			base.EventSourceOnPauseCalled(sender, eventArgs);

			var handlerView = AlertHandlerView;
			if (handlerView != null)
			{
				foreach (var alertHandler in handlerView.AlertHandlers)
					alertHandler.Stop();
			}
		}
	}
}
