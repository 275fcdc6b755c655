/*
 * Three read-only string social settings, under the names VkAppId, VkToken and FbAppId.
 */
namespace Events.Services
{
    public interface ISocialSettings
    {
        string VkAppId { get; }
        string VkToken { get; }
        string FbAppId { get; }
    }
}
