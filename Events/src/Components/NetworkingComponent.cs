/*
 * Reuses MyOfficeComponent's behaviour unchanged under the "Networking" component name.
 */
namespace Events.Components
{
    [Component( "Networking" )]
    public sealed class NetworkingComponent : MyOfficeComponent
    {
    }
}
