namespace Events.Components.Impl
{
    /// <summary>
    /// Value of a WebView component's "type" attribute (parsed ignoring case): a page link, or a
    /// zipped page bundle downloaded with the conference settings.
    /// </summary>
    public enum WebViewComponentType
    {
        Link,
        Zip
    }
}
