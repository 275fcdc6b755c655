/*
 * Builds an editable contact-info row. DelayBind inflates a display section into ContentInfo and
 * an edit section that is appended to this layout, hooks the edit box and clear icon through
 * WeakEventManager, and creates the command that starts editing. Editing is a toggle: RequestEdit
 * sets it true, focuses the box and forces the keyboard up, while the Done action or losing focus
 * runs EndEdit, which clears focus and sets it false. Each real change of Editing is copied into
 * DataContext, and the clear icon empties DataContext.Text.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Events.Android.Utils;
using MvvmCross.Core.ViewModels;

using Events.Android.Utils;
using Events.Utils;

using Com.Lilarcor.Cheeseknife;

using Binding = MvvmCross.Binding.BindingContext;
using InputMethods = Android.Views.InputMethods;
using Views = Android.Views;

namespace Events.Android.Controls
{
    public class CustomContactInfoLayout : BaseContactInfoLayout
    {
        private global::Android.Widget.EditText _editText;

        private global::Android.Widget.ImageView _clearInputImageView;

        private MvvmCross.Core.ViewModels.MvxCommand _requestEditCommand;

        private bool _editing;

        public CustomContactInfoLayout(Context context)
            : base(context)
        {
        }

        public CustomContactInfoLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public CustomContactInfoLayout(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        protected override void DelayBind()
        {
            // The display section is inflated straight into ContentInfo, cast to a ViewGroup, so
            // it needs no AddView of its own.
            base.AndroidBindingContext.BindingInflate(Resource.Layout.contact_info_view_section, (global::Android.Views.ViewGroup)ContentInfo);

            // The edit section is inflated with no parent, so its children can be looked up before
            // it is attached to this layout by AddView below.
            var layout = (global::Android.Views.ViewGroup)base.AndroidBindingContext.BindingInflate(Resource.Layout.contact_info_section, null);

            _editText = layout.FindViewById<EditText>(Resource.Id.contactInfoTextEdit);

            _clearInputImageView = layout.FindViewById<ImageView>(Resource.Id.clearInputImageView);

            // Each subscription passes add and remove lambdas for the event, plus a handler that
            // receives this layout as t and forwards to the matching private method.
            WeakEventManager.SetAnyHandler<CustomContactInfoLayout, EditText, TextView.EditorActionEventArgs>(
                this,
                _editText,
                (s, e) => s.EditorAction += e,
                (s, e) => s.EditorAction -= e,
                (t, s, e) => t.EditorActionHandler(s, e));

            WeakEventManager.SetAnyHandler<CustomContactInfoLayout, EditText, View.FocusChangeEventArgs>(
                this,
                _editText,
                (s, e) => s.FocusChange += e,
                (s, e) => s.FocusChange -= e,
                (t, s, e) => t.FocusChangeHandler(s, e));

            WeakEventManager.SetAnyHandler<CustomContactInfoLayout, ImageView>(
                this,
                _clearInputImageView,
                (s, e) => s.Click += e,
                (s, e) => s.Click -= e,
                (t, s, e) => t.ClearInputActionHandler(s, e));

            base.AddView(layout);

            // Assigning through the property, not the field, also sets
            // DataContext.RequestEditCommand.
            RequestEditCommand = new MvvmCross.Core.ViewModels.MvxCommand(() => RequestEdit());
        }

        private void EditorActionHandler(object sender, TextView.EditorActionEventArgs args)
        {
            // Only Done ends editing and consumes the event; other IME actions are marked
            // unhandled and keep their default behaviour.
            if (args.ActionId == InputMethods.ImeAction.Done)
            {
                EndEdit();
                this.HideKeyboard();
                args.Handled = true;
            }
            else
            {
                args.Handled = false;
            }
        }

        private void FocusChangeHandler(object sender, View.FocusChangeEventArgs args)
        {
            // ClearFocus in EndEdit can bring a second call here, which the equality check in
            // Editing turns into a no-op.
            if (!args.HasFocus)
            {
                EndEdit();
            }
        }

        private void ClearInputActionHandler(object sender, EventArgs args)
        {
            if (DataContext != null)
            {
                DataContext.Text = string.Empty;
            }
        }

        public MvvmCross.Core.ViewModels.MvxCommand RequestEditCommand
        {
            get { return _requestEditCommand; }
            set
            {
                _requestEditCommand = value;
                DataContext.RequestEditCommand = _requestEditCommand;
            }
        }

        public bool Editing
        {
            get { return _editing; }
            set
            {
                // Setting Editing to its current value does nothing, so DataContext is written
                // only on a real change.
                if (_editing != value)
                {
                    _editing = value;
                    if (DataContext != null)
                    {
                        DataContext.Editing = value;
                    }
                }
            }
        }

        private void RequestEdit()
        {
            Editing = true;
            ShowKeyboard();
        }

        private void EndEdit()
        {
            // Focus is cleared before Editing drops to false, so the box is no longer focused once
            // the view model sees the change.
            _editText.ClearFocus();
            Editing = false;
        }

        private void ShowKeyboard()
        {
            _editText.RequestFocus();
            // The forced show is used because RequestFocus alone does not open the soft keyboard
            // here.
            KeyboardUtils.ShowKeyboardForced(_editText);
        }

        private void HideKeyboard()
        {
            KeyboardUtils.HideKeyboard(_editText);
        }
    }
}
