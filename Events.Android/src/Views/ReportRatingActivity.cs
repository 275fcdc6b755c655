/*
 * A translucent, portrait rating screen with five buttons, each with a Tag that holds its rating
 * number. A button click parses the tag and executes SubmitRatingCommand, while a tap on the root
 * view or a back press executes CancelCommand. CurrentRating is bound from the view model and
 * restyles the button whose tag matches. After layout, each button's touch area is enlarged
 * through its parent's TouchDelegate. Fade transitions are applied on resume and pause.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Events.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Core.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using System;

namespace Events.Android.Views
{
    [Activity(Label = "@string/apptitle", Theme = "@style/Theme.Translucent.Black_80pc", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    [Register("events.android.ReportRatingActivity")]
    internal sealed class ReportRatingActivity : BaseAppCompatActivity<ReportRatingViewModel>, View.IOnClickListener
    {
        /// <summary>
        /// Resource ids of the five rating buttons, in order from 1 to 5; this order sets the order
        /// of _buttons.
        /// </summary>
        private static readonly IReadOnlyList<int> _buttonIds;
        private int _currentRating;
        private IReadOnlyList<Button> _buttons;
        private LinearLayout _root;

        static ReportRatingActivity()
        {
            _buttonIds = new List<int>
            {
                Resource.Id.report_rating1,
                Resource.Id.report_rating2,
                Resource.Id.report_rating3,
                Resource.Id.report_rating4,
                Resource.Id.report_rating5
            }.AsReadOnly();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.SetContentView(Resource.Layout.activity_reportrating);
            // Looks up each id in order; every id must exist in the layout, or the null entry
            // fails when the listener is set below.
            this._buttons = _buttonIds.Select<int, Button>(this.FindViewById<Button>).ToList().AsReadOnly();
            this._buttons.ToList().ForEach(v => v.SetOnClickListener(this));
            this._root = this.FindViewById<LinearLayout>(Resource.Id.root_view);
            // Hit rectangles are valid only after layout, so the touch areas are enlarged in a
            // global layout callback.
            this._root.AddOnGlobalLayoutAction<LinearLayout>(this.OnGlobalLayout);

            // Bind() with no target binds the activity's own properties. The set is applied after
            // _buttons is filled, because the CurrentRating setter iterates it.
            var set = this.CreateBindingSet<ReportRatingActivity, ReportRatingViewModel>();
            set.Bind()
               .For(v => v.CancelCommand)
               .To(vm => vm.CancelCommand);
            set.Bind()
               .For(v => v.SubmitRatingCommand)
               .To(vm => vm.SubmitRatingCommand);
            set.Bind()
               .For(v => v.CurrentRating)
               .To(vm => vm.CurrentRating);
            set.Apply();
        }

        protected override void OnResume()
        {
            base.OnResume();
            this.OverridePendingTransition(global::Android.Resource.Animation.FadeIn, 0);
            // The root click handler is added here and removed in OnPause, so it is attached only
            // while the activity is in the foreground.
            this._root.Click += this.OnCancelViewClick;
        }

        private void OnCancelViewClick(object sender, EventArgs args)
        {
            this.CancelCommand?.Execute(null);
        }

        private void OnGlobalLayout(View view)
        {
            // Delta is in pixels, and a negative inset grows the rectangle; for example, a hit
            // rect of (100,100,200,160) becomes (50,50,250,210).
            const int delta = 50;
            foreach (var button in this._buttons)
            {
                var outRect = new Rect();
                button.GetHitRect(outRect);
                outRect.Inset(-delta, -delta);
                (button.ParentView() as View).TouchDelegate = new TouchDelegate(outRect, button);
            }
        }

        protected override void OnPause()
        {
            this._root.Click -= this.OnCancelViewClick;
            this.OverridePendingTransition(0, global::Android.Resource.Animation.FadeOut);
            base.OnPause();
        }

        void View.IOnClickListener.OnClick(View v)
        {
            // Each button's Tag must be set to an integer string; a missing tag or a non-numeric
            // tag throws here.
            SubmitRatingCommand?.Execute(int.Parse(v.Tag.ToString()));
        }

        public override void OnBackPressed()
        {
            // The base call finishes the activity before the cancel command runs.
            base.OnBackPressed();
            CancelCommand?.Execute(null);
        }

        public global::System.Windows.Input.ICommand CancelCommand { get; set; }
        public global::System.Windows.Input.ICommand SubmitRatingCommand { get; set; }
        /// <summary>
        /// The setter restyles every button: the one whose tag equals the value gets the selected
        /// background and white text, and the rest get the normal background and black text. A
        /// value outside 1 to 5 leaves none of them selected.
        /// </summary>
        public int CurrentRating
        {
            get
            {
                return _currentRating;
            }
            set
            {
                _currentRating = value;
                foreach(var btnRating in this._buttons.Select(btn => new { View = btn, Rating = int.Parse(btn.Tag.ToString()) }))
                {
                    btnRating.View.SetBackgroundResource(btnRating.Rating == value ? Resource.Drawable.report_rating_background_selected : Resource.Drawable.report_rating_background);
                    btnRating.View.SetTextColor(btnRating.Rating == value ? Color.White : Color.Black);
                }
            }
        }
    }
}
