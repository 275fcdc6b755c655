/*
 * Fragment for the Telmeria screen: three table rows whose clicks are bound to view-model commands
 * for FAQ, conversation and a phone call. Views are injected after inflation and reset in
 * OnDestroyView, and tracking runs between OnResume and OnPause.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Lilarcor.Cheeseknife;
using Events.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.content_frame, false)]
    [Register("events.android.views.TelmeriaView")]
    internal sealed class TelmeriaView : BaseFragmentView<TelmeriaViewModel>
    {
        [InjectView(Resource.Id.faq_row)] private TableRow _faqRow;
        [InjectView(Resource.Id.conversation_row)] private TableRow _conversationRow;
        [InjectView(Resource.Id.call_row)] private TableRow _callRow;

        protected override View CreateView(IMvxAndroidBindingContext bindingContext, ViewGroup root, Bundle savedState)
        {
            // Passing root with false uses the parent's layout parameters without attaching the
            // view, which the fragment's container attaches later.
            var view = bindingContext.BindingInflate(Resource.Layout.view_telmeria, root, false);
            Cheeseknife.Inject(this, view);

            BindToViewModel();

            return view;
        }

        private void BindToViewModel()
        {
            var set = this.CreateBindingSet<TelmeriaView, TelmeriaViewModel>();

            // The FAQ and conversation commands receive the hosting Activity as their parameter,
            // while the call command gets none.
            set.Bind(_faqRow).For("Click").To(vm => vm.OpenFaqCommand).CommandParameter(Activity);
            set.Bind(_conversationRow).For("Click").To(vm => vm.OpenConversationCommand).CommandParameter(Activity);
            set.Bind(_callRow).For("Click").To(vm => vm.CallPhoneCommand);

            set.Apply();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Paired with FinishTracking in OnPause, so tracking covers only the time the fragment
            // is resumed.
            ViewModel.StartTracking();
        }

        public override void OnPause()
        {
            base.OnPause();
            ViewModel.FinishTracking();
        }

        public override void OnDestroyView()
        {
            Cheeseknife.Reset(this);
            base.OnDestroyView();
        }
    }
}
