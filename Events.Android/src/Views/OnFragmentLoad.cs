/*
 * Callback type that receives a BaseFragmentView; the Obsolete attribute makes any use raise a
 * warning.
 */
using System;

namespace Events.Android.Views
{
    [Obsolete]
    internal delegate void OnFragmentLoad(BaseFragmentView fragment);
}
