// Stand-in for the Google.ZXing.Client.Android namespace of ZXing.Net.Mobile's Android part: the app imports it and uses
// nothing from it, so it only has to exist.

namespace Google.ZXing.Client.Android
{
    static class NamespaceMarker
    {
    }
}
