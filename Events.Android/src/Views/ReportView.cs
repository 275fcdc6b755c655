/*
 * Shows the report screen for a timetable item, with rate and questions buttons bound to the view
 * model's Rating and QuestionsCount. After layout, each button's touch area is enlarged through a
 * TouchDelegate on its parent. Resume and pause start and finish tracking and set the view model's
 * gone-from-screen flag.
 */
using Events.Services;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Events.Android.Utils;
using Events.Logging;
using Events.Services.MobileServiceSync;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform; 

namespace Events.Android.Views
{
	[MvxFragmentAttribute (typeof(MainMenuViewModel), Resource.Id.content_frame, true)]
	[Register ("events.android.views.ReportView")]
	internal sealed class ReportView : BaseFragmentView<TimeTableItemViewModel>
	{
		/// <summary>
		/// The logger and services are created when the fragment is constructed, the services
		/// resolved from the Mvx container.
		/// </summary>
		readonly ILogger _logger = LoggerFactory.Create<ReportView>();

		Button _btnRate;
		Button _btnQuestions;

		string _rating;
		int _questionsCount;

		readonly IRatingService _ratingService = Mvx.Resolve<IRatingService>();
		readonly IUserEventsSyncService _userEventsService = Mvx.Resolve<IUserEventsSyncService>();

		public ReportView()
		{
		}

		protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
		{
			var view = bindingContext.BindingInflate(Resource.Layout.ReportView, null, false);

			view.FindViewById<TextView>(Resource.Id.textViewLink).MovementMethod = LinkMovementMethod.Instance;

			_btnRate = view.FindViewById<Button>(Resource.Id.btnRate);
			_btnQuestions = view.FindViewById<Button>(Resource.Id.btnMyQuestions);
			// Touch areas rely on the buttons' laid-out hit rectangles, so they are set after
			// layout.
			view.AddOnGlobalLayoutAction(OnGlobalLayout);

			var set = this.CreateBindingSet<ReportView, TimeTableItemViewModel>();
			set.Bind().For(v => v.Rating).To(vm => vm.Rating);
			set.Bind().For(v => v.QuestionsCount).To(vm => vm.QuestionsCount);
			set.Apply();

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();

			ViewModel.StartTracking();
			// Paired with SetGoneFromScreen(true) in OnPause.
			ViewModel.SetGoneFromScreen(false);
		}

		public override void OnPause()
		{
			base.OnPause();

			ViewModel.FinishTracking();
			ViewModel.SetGoneFromScreen(true);
		}

		public string Rating
		{
			get { return _rating; }
			set
			{
				_rating = value;
				_btnRate.Text = Rating;
				// A null or empty rating selects the plain rate background; any text selects the
				// result background.
				_btnRate.SetBackgroundResource(string.IsNullOrEmpty(Rating) ? Resource.Drawable.rate_header : Resource.Drawable.rate_header_show_result);
			}
		}

		public int QuestionsCount
		{
			get { return _questionsCount; }
			set
			{
				_questionsCount = value;
				// Example: 150 shows "99+", 7 shows "7". Zero or less only changes the background
				// and leaves the earlier text.
				if (QuestionsCount > 0)
				{
					_btnQuestions.Text = QuestionsCount > 99 ?"99+" : QuestionsCount.ToString();
					_btnQuestions.SetBackgroundResource(Resource.Drawable.btn_questions_present);
				}
				else
				{
					_btnQuestions.SetBackgroundResource(Resource.Drawable.btn_questions);
				}
			}
		}

		void OnGlobalLayout(View view)
		{
			IncreaseViewTouchArea(_btnQuestions, 80);
			IncreaseViewTouchArea(_btnRate, 80);
		}

		/// <summary>
		/// GetHitRect gives the view's bounds in its parent's coordinates, and a negative Inset
		/// grows each side by the offset. An offset of 80 makes the area 160 pixels wider and
		/// taller.
		/// </summary>
		static void IncreaseViewTouchArea(View view, int offset)
		{
			var negativeOffset = -offset;
			using (var touchOutline = new Rect())
			{
				view.GetHitRect(touchOutline);
				touchOutline.Inset(negativeOffset, negativeOffset);
				using (var expandedAreaOutline = new TouchDelegate(touchOutline, view))
				{
					((View)view.ParentView()).TouchDelegate = expandedAreaOutline;
				}
			}
		}
	}
}
