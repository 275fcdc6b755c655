using System;

namespace Events.AppStartDelegates
{
    /// <summary>
    /// Names the screen the app falls back to, e.g. when the user leaves a conference.
    /// </summary>
    public interface IDefaultViewModelResolver
    {
        Type DefaultViewModelType { get; }
    }
}
