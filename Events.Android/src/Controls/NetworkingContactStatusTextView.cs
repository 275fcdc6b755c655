using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

using Events.Domain.Entities;

namespace Events.Android.Controls
{
	/// <summary>
	/// Shows a contact's networking status as styled text. Setting NetworkingStatus looks up a
	/// shared static transition for that status and applies its text, text color, padding and
	/// background to the view. Statuses with no entry in the map, such as Default, fall back to
	/// empty white text. NeedConfirmationBySender is the one status that also gets padding and a
	/// drawable background; the others clear them, so a reused view doesn't keep an earlier look.
	/// </summary>
	public class NetworkingContactStatusTextView : TextView
	{
		public NetworkingContactStatusTextView(Context ctx)
			: this(ctx, null)
		{}

		public NetworkingContactStatusTextView(Context ctx, IAttributeSet attr)
			: this(ctx, attr, 0)
		{}

		public NetworkingContactStatusTextView(Context ctx, IAttributeSet attrs, int defStyle)
			: base(ctx, attrs, defStyle)
		{ }

		private static readonly IReadOnlyDictionary<ContactNetworkingStatus, IStatusViewTransition> _transitionByStatus;
		private static readonly IStatusViewTransition _defaultTransition;

		static NetworkingContactStatusTextView()
		{
			// Built once per process; the color resource ids are resolved through
			// Application.Context here, so the colors are fixed when the class is first used.
			var map = new Dictionary<ContactNetworkingStatus, IStatusViewTransition>
			{
				{
					ContactNetworkingStatus.NeedConfirmationByReceiver,
					new CommonViewTransition(() => Strings.MeetingStatus_WaitConfirmation, Resource.Color.common_yellow)
				},
				{
					ContactNetworkingStatus.NeedConfirmationBySender,
					new NeedConfirmationTransition()
				},
				{
					ContactNetworkingStatus.Confirmed,
					new CommonViewTransition(() => Strings.MeetingStatus_Confirmed, Resource.Color.common_green)
				},
				{
					ContactNetworkingStatus.Canceled,
					new CommonViewTransition(() => Strings.MeetingStatus_Canceled, Resource.Color.common_pink)
				}
			};
			_transitionByStatus = new ReadOnlyDictionary<ContactNetworkingStatus, IStatusViewTransition>(map);
			_defaultTransition = new CommonViewTransition(() => string.Empty, Color.White);
		}

		private class CommonViewTransition : IStatusViewTransition
		{
			public CommonViewTransition(Func<string> textResolver, int colorRes)
				: this(textResolver, Application.Context.Resources.GetColor(colorRes))
			{}

			public CommonViewTransition(Func<string> textResolver, Color color)
			{
				TextResolver = textResolver;
				TextColor = color;
			}

			protected virtual Func<string> TextResolver { get; private set; }
			/// <summary>
			/// The text comes from a delegate called on every Apply, so the string is read at apply
			/// time rather than captured when the map is built.
			/// </summary>
			protected virtual string Text { get { return TextResolver(); } }

			protected virtual Color TextColor { get; private set; }

			protected virtual void ApplyBackground(TextView view)
			{
				view.SetBackground(null);
			}

			protected virtual void SetPadding(TextView view)
			{
				view.SetPadding(0, 0, 0, 0);
			}

			public void Apply(TextView view)
			{
				// Padding and background are reset on each apply because the same view can move
				// between statuses.
				SetPadding(view);
				view.SetText(Text, TextView.BufferType.Normal);
				ApplyBackground(view);
				view.SetTextColor(TextColor);
			}
		}

		private sealed class NeedConfirmationTransition : CommonViewTransition
		{
			private readonly int[] _pd;

			public NeedConfirmationTransition()
				: base(() => Strings.MeetingStatus_NeedConfirmation, Color.White)
			{
				var metrix = Application.Context.Resources.DisplayMetrics;
				// Converts 8dp left and right padding to pixels for the screen density; at a
				// density of 2.0, each side becomes 16 px.
				_pd = new[] { 8, 0, 8, 0 }
					.Select(dp => (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, metrix))
					.ToArray();
			}

			protected override void SetPadding(TextView view)
			{
				base.SetPadding(view);
				view.SetPadding(_pd[0], _pd[1], _pd[2], _pd[3]);
			}

			protected override void ApplyBackground(TextView view)
			{
				base.ApplyBackground(view);
				view.SetBackgroundResource(Resource.Drawable.alert_bg);
			}
		}

	    private ContactNetworkingStatus _status;

		public ContactNetworkingStatus NetworkingStatus
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;

				IStatusViewTransition transition;
				// Applied on every set, even with an unchanged value, so assigning the same status
				// re-styles the view.
				if(!_transitionByStatus.TryGetValue(_status, out transition))
				{
					transition = _defaultTransition;
				}

				transition.Apply(this);
			}
		}

		private interface IStatusViewTransition
		{
			void Apply(TextView view);
		}
	}
}
