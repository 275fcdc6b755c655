/*
 * Supplies crash reports with a user identity: the device id resolved from the MvvmCross container
 * is the unique id, and a non-empty FullName becomes the single extra property.
 */
namespace Events
{
    #region

    using System.Collections.Generic;

    using MvvmCross.Platform;

    #endregion

    public class CrashReporterUser
    {
        #region constructors

        public CrashReporterUser()
        {
        }

        #endregion

        #region class Contract

        public static class Contract
        {
            #region constants

            public const string FullNameKey = "name";

            #endregion
        }
        #endregion
        
        #region methods

        /// <summary>
        /// Resolves the service on every call, so IDeviceIdService must be registered in the Mvx
        /// container before the first report.
        /// </summary>
        public string GetUniqueId()
        {
            return Mvx.Resolve<IDeviceIdService>().DeviceId;
        }

        public IDictionary<string, string> GetProperties()
        {
            var properties = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(this.FullName))
            {
                properties.Add(Contract.FullNameKey, this.FullName);
            }

            return properties;
        }
        #endregion
        #region properties

        /// <summary>
        /// Builds a new instance on every read, so setting FullName on one result never changes
        /// another.
        /// </summary>
        public static CrashReporterUser Empty
        {
            get { return new CrashReporterUser(); }
        }

        public string FullName { get; set; }

        #endregion
    }
}
