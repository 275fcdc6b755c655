/*
 * Declares an Android service contract that opens conversation or FAQ screens above a given view
 * and accepts an initializing bundle.
 */
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Events.Android.Services
{
    public interface ITelmeria
    {
        void OpenConversation(IMvxView topView);
        void OpenFAQ(IMvxView topView);

        void Initialize(IMvxBundle bundle);
    }   
}
