/*
 * Takes an MvvmCross bundle in Initialize, and opens a conversation or the FAQ over a given top
 * view.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;

namespace Events.Services
{
    public interface ITelmeria
    {
        void OpenConversation(IMvxView topView);
        void OpenFAQ(IMvxView topView);
        void Initialize(IMvxBundle bundle);
    }
}
