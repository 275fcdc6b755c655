using MvvmCross.Platform;

namespace Events
{
    /// <summary>
    /// Convenience wrapper over whatever ICryptoService is registered with the MvvmCross container.
    /// </summary>
    public static class CryptoExtensions
    {
        /// <summary>
        /// Calculates the md5.
        /// </summary>
        /// <returns>The md5.</returns>
        /// <param name="input">Input.</param>
        public static string MvxMd5String (this string input)
        {
			// Resolved on every call, so the service must be registered before first use.
			var cryptoService = Mvx.Resolve<ICryptoService> ();

			return cryptoService.Md5String (input);
        }
    }
}
