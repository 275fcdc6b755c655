/*
 * Shows a contact's meeting state as one or two tappable colored rows inside a frame. Assigning
 * Status removes the current children and unhooks their click handlers. SetView then inflates a
 * status row, a meeting-action row, or both stacked for Canceled, fills in text, icon and colors,
 * and wires taps to StatusCommand or MeetingCommand. Backgrounds use a ripple on Lollipop and
 * later and a pressed-state list before that, with GetPressedColorSelector giving the state
 * colors. Init resolves the typeface through the MvvmCross container, so an
 * IAndroidTypefaceManager must be registered before the view is built.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Events.Android.Services;
using Events.Domain.Entities;
using MvvmCross.Platform;
using System;
using System.Windows.Input;

namespace Events.Android.Controls
{
    public class ContactMeetingView : FrameLayout
    {
        private Typeface _typeface;
        /// <summary>
        /// The inflated status row, kept so RemoveAllViews can detach its click handler; null when
        /// the current status has no status row.
        /// </summary>
        private View _statusView;
        /// <summary>
        /// The inflated meeting-action row, kept for the same reason; null when the current status
        /// has no action row.
        /// </summary>
        private View _meetingView;
        private ContactNetworkingStatus _status;

        /// <summary>
        /// Every constructor overload passes its arguments to the matching FrameLayout base and
        /// then calls Init, so a view created in code or inflated from XML gets the typeface the
        /// same way.
        /// </summary>
        public ContactMeetingView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        public ContactMeetingView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        public ContactMeetingView(Context context)
            : base(context)
        {
            Init();
        }

        public ContactMeetingView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        private void Init()
        {
            var typefaceManager = Mvx.Resolve<IAndroidTypefaceManager>();
            _typeface = typefaceManager.GetTypeface("Roboto-Medium");
        }

        public ContactNetworkingStatus Status
        {
            get { return _status; }
            // Every assignment rebuilds the children, even when the value is unchanged.
            set
            {
                _status = value;
                // This runs before SetView so the old rows drop their handlers before new rows are
                // added.
                RemoveAllViews();
                SetView(_status);
            }
        }

        public ICommand StatusCommand { get; set; }

        public ICommand MeetingCommand { get; set; }

        /// <summary>
        /// The command is read at tap time, so a command assigned after Status still takes effect;
        /// with no command the tap does nothing, and Execute is called with null without checking
        /// CanExecute.
        /// </summary>
        private void OnStatusViewClicked(object sender, EventArgs e)
        {
            ICommand command = StatusCommand;
            if (command != null)
            {
                command.Execute(null);
            }
        }

        private void OnMeetingButtonClicked(object sender, EventArgs e)
        {
            ICommand command = MeetingCommand;
            if (command != null)
            {
                command.Execute(null);
            }
        }


        /// <summary>
        /// Besides removing the children, this unsubscribes both handlers and clears the row
        /// references; after an outside call the view stays empty until Status is assigned again.
        /// </summary>
        public override void RemoveAllViews()
        {
            if (_statusView != null)
            {
                _statusView.Click -= OnStatusViewClicked;
            }

            if (_meetingView != null)
            {
                _meetingView.Click -= OnMeetingButtonClicked;
            }

            _statusView = null;
            _meetingView = null;

            base.RemoveAllViews();
        }

        /// <summary>
        /// Builds the rows for one status. The switch only chooses rows, texts and colors, and the
        /// shared steps below style whichever rows exist. Both row kinds come from the same layout,
        /// which provides connection_text, connection_arrow and connection_status.
        /// </summary>
        private void SetView(ContactNetworkingStatus status)
        {
            View view;

            View vStatus = null;
            View vMeeting = null;
            string statusText = null;
            string meetingText = null;
            Color? statusColor = null;
            Color? actionColor = null;

            var white = Color.White;
            var statusTextColor = Resources.GetColor(Resource.Color.status_text_color);

            // Only Canceled swaps in another icon, and the icon appears only on the status row.
            int iconResource = Resource.Drawable.ic_meeting_unknow;

            switch (status)
            {
                case ContactNetworkingStatus.WaitingConfirm:
                    statusColor = Resources.GetColor(Resource.Color.meeting_status_waitConfirm);

                    statusText = Strings.MeetingStatus_WaitConfirmation.ToUpper();

                    vStatus = Inflate(Context, Resource.Layout.view_contacts_meeting_status, null);
                    view = vStatus;
                    break;
                case ContactNetworkingStatus.NeedConfirmation:
                    statusColor = Resources.GetColor(Resource.Color.meeting_status_needConfirm);

                    statusText = Strings.MeetingStatus_NeedConfirmation.ToUpper();

                    vStatus = Inflate(Context, Resource.Layout.view_contacts_meeting_status, null);
                    view = vStatus;
                    break;
                case ContactNetworkingStatus.Confirmed:
                    statusColor = Resources.GetColor(Resource.Color.meeting_status_confirmed);

                    statusText = Strings.MeetingStatus_Confirmed.ToUpper();

                    vStatus = Inflate(Context, Resource.Layout.view_contacts_meeting_status, null);
                    view = vStatus;
                    break;
                case ContactNetworkingStatus.Canceled:
                    // Canceled stacks the status row above a make-new-appointment row in a
                    // vertical LinearLayout, with width match-parent (-1) and height wrap-content
                    // (-2).
                    LinearLayout contactMeetingRoot = new LinearLayout(Context)
                    {
                        LayoutParameters = new LayoutParams(-1, -2),
                        Orientation = Orientation.Vertical
                    };

                    vStatus = Inflate(Context, Resource.Layout.view_contacts_meeting_status, null);
                    vMeeting = Inflate(Context, Resource.Layout.view_contacts_meeting_status, null);
                    contactMeetingRoot.AddView(vStatus);
                    contactMeetingRoot.AddView(vMeeting);
                    view = contactMeetingRoot;

                    statusText = Strings.MeetingStatus_Canceled.ToUpper();
                    meetingText = Strings.MakeNewAppointmentButton.ToUpper();
                    statusColor = Resources.GetColor(Resource.Color.meeting_status_canceled);
                    actionColor = Resources.GetColor(Resource.Color.meeting_status_pick);
                    iconResource = Resource.Drawable.ic_meeting_edit;

                    break;
                // Any value not named above shows only the action row, so statusColor stays null
                // here.
                default: //ContactNetworkingStatus.NoMeeting:
                    actionColor = Resources.GetColor(Resource.Color.meeting_status_pick);

                    meetingText = Strings.MakeAppointmentButton.ToUpper();
                    vMeeting = Inflate(Context, Resource.Layout.view_contacts_meeting_status, null);
                    view = vMeeting;
                    break;
            }

            // Every branch that creates vStatus also sets statusColor, so .Value below has a
            // value.
            if (vStatus != null)
            {
                var tvStatus = vStatus.FindViewById<TextView>(Resource.Id.connection_text);
                tvStatus.SetTypeface(_typeface, TypefaceStyle.Normal);
                tvStatus.Text = statusText;
                // White is passed for both normal and pressed, so the status text stays white in
                // every state.
                tvStatus.SetTextColor(GetPressedColorSelector(white, white));
                var imgStatusArrow = vStatus.FindViewById<ImageView>(Resource.Id.connection_arrow);
                imgStatusArrow.SetImageResource(Resource.Drawable.ic_right_triangle_up);
                var imgContactStatus = vStatus.FindViewById<ImageView>(Resource.Id.connection_status);
                imgContactStatus.SetImageResource(iconResource);

                vStatus.SetBackground(GetStatusBackground(statusColor.Value));
                vStatus.Click += OnStatusViewClicked;
            }

            if (vMeeting != null)
            {
                var tvMeetingButton = vMeeting.FindViewById<TextView>(Resource.Id.connection_text);
                tvMeetingButton.SetTypeface(_typeface, TypefaceStyle.Normal);
                tvMeetingButton.Text = meetingText;
                tvMeetingButton.SetTextColor(GetPressedColorSelector(statusTextColor, statusTextColor));

                // Every branch that creates vMeeting also sets actionColor.
                vMeeting.SetBackground(GetMeetingBackground(actionColor.Value));
                vMeeting.Click += OnMeetingButtonClicked;
            }

            // Only the root is added; for Canceled the two rows are already children of the
            // LinearLayout.
            AddView(view);
        }

        private Drawable GetStatusBackground(Color color)
        {
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
            {
                // The ripple turns white while pressed, focused or activated and takes the status
                // color otherwise; the ColorDrawable is the resting content and no mask is set.
                return new RippleDrawable(GetPressedColorSelector(color, Color.White), new ColorDrawable(color), null);
            }
            else
            {
                // The pressed color keeps the status color's RGB and replaces only the alpha with
                // 204 of 255, so the pressed row looks partly see-through.
                Color pressedColor = new Color((int)color);
                pressedColor.A = 204;

                StateListDrawable stateListDrawable = new StateListDrawable();

                stateListDrawable.AddState(new[] { global::Android.Resource.Attribute.StatePressed }, new ColorDrawable(pressedColor));
                // The empty state set matches any state, and StateListDrawable uses the first
                // matching entry, so this fallback must come after the pressed entry.
                stateListDrawable.AddState(new int[0], new ColorDrawable(color));

                return stateListDrawable;
            }
        }

        private Drawable GetMeetingBackground(Color color)
        {
            // The pressed color for the action row comes from a fixed color resource instead of
            // being derived from the passed color.
            var pressedColor = Resources.GetColor(Resource.Color.meeting_status_pick_pressed);

            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
            {
                return new RippleDrawable(GetPressedColorSelector(color, pressedColor), new ColorDrawable(color), null);
            }
            else
            {
                StateListDrawable stateListDrawable = new StateListDrawable();

                stateListDrawable.AddState(new[] { global::Android.Resource.Attribute.StatePressed }, new ColorDrawable(pressedColor));
                stateListDrawable.AddState(new int[0], new ColorDrawable(color));

                return stateListDrawable;
            }
        }

        /// <summary>
        /// Entries are checked in order and the first match wins, with the empty set last as the
        /// fallback. A view that is pressed and focused matches the first entry and gets
        /// pressedColor; a view in none of those states gets normalColor.
        /// </summary>
        public static ColorStateList GetPressedColorSelector(Color normalColor, Color pressedColor)
        {
            return new ColorStateList(
                new[]
				{
					new[]{global::Android.Resource.Attribute.StatePressed},
					new[]{global::Android.Resource.Attribute.StateFocused},
					new[]{global::Android.Resource.Attribute.StateActivated},
					new int[]{}
				},
                new[]
				{
					(int)pressedColor,
					(int)pressedColor,
					(int)pressedColor,
					(int)normalColor
				}
            );
        }
    }
}
