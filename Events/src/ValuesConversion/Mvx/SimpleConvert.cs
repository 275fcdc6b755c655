/*
 * A single-argument conversion delegate, contravariant in its input and covariant in its output.
 */
namespace Events.ValuesConversion.Mvx
{
    public delegate TTo SimpleConvert<in TRfom, out TTo>(TRfom from);
}
