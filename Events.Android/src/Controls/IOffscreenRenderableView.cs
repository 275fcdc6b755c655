/*
 * Declares a view that renders an MvxViewModel into an IRender and can later be updated from one.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Events.Android.Controls
{
    public interface IOffscreenRenderableView
    {
        IRender Render(MvxViewModel model);

        void Update(IRender render);
    }
}
