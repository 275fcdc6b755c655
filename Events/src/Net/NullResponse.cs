/*
 * Defines an empty REST response type with a public parameterless constructor.
 */
using MvvmCross.Plugins.Network.Rest;

namespace Events.Net
{
    public class NullResponse : MvxRestResponse
    {
        public NullResponse ()
        {
        }
    }
}
