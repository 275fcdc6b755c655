namespace Events.Components.Impl
{
    /// <summary>
    /// Image of a web view's navigation bar button. The other names the platform and the JavaScript
    /// SDK use stand for the same images.
    /// </summary>
    public enum WebViewImageType
    {
        Menu,
        Back,
        Cancel,
        BackCross,
        Modal,
        Stack,
        Local,
        Normal,
        Blog,
        Unknown,

        E_MENU = Menu,
        UpArrow = Back,
        icon_menu = Menu,
        icon_back = Back,
        icon_close = Cancel
    }
}
