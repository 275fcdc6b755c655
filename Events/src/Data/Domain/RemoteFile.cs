/*
 * Describes a downloaded file by its URL and the local resource path of its copy, which is named
 * after the URL's last path segment.
 */
using System;
using System.Linq;
using System.Text;

namespace Events.Data.Domain
{
    public struct RemoteFile
    {
        public string RemoteUrl;
        public string LocalName;
        public string LocalUrl { get; set; }

        public void SetupUrl(string value)
        {
            RemoteUrl = value;
            // A null URL clears RemoteUrl but leaves LocalName and LocalUrl unchanged;
            // "a/b/logo.png" gives LocalName "logo.png" and LocalUrl
            // "res:ConferenceData/logo.png".
            if (value != null)
            {
                LocalName = value.Split('/').Last();
                LocalUrl = new StringBuilder("res:ConferenceData/").Append(LocalName).ToString();
            }
        }

        public static RemoteFile FromUrl(string url)
        {
            var remoteFile = new RemoteFile();
            remoteFile.SetupUrl(url);
            return remoteFile;
        }

    }
}
