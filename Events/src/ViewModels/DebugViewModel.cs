/*
 * Debug screen view model with a fixed title and a start command whose action is empty.
 */
using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
    public sealed class DebugViewModel : BaseViewModel
    {
        public DebugViewModel()
        {
        }      

        private void Start()
        {
        }
        public ICommand StartCommand { get { return new MvxCommand(Start); } }

        public override string Title
        {
            get { return "Debug"; }
        }
    }
}
