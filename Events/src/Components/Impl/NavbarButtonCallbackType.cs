namespace Events.Components.Impl
{
    /// <summary>
    /// Who handles a tap on the left navigation bar button: the app (System) or the page's
    /// JavaScript; js and JavascriptCallback are the names the platform side uses for the latter.
    /// </summary>
    public enum NavbarButtonCallbackType
    {
        System = 0,
        JavaScript = 1,

        js = JavaScript,
        JavascriptCallback = JavaScript
    }
}
