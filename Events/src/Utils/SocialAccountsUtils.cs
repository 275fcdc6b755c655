/*
 * Validates social profile URLs with one shared check and takes the username from the URL's last
 * path segment, adding "@" for Twitter.
 */
using System;
using System.Linq;

namespace Events.Utils
{
	public class SocialAccountsUtils
	{
		public SocialAccountsUtils()
		{
		}

		public bool IsFacebookUrlValid(string url)
		{
			return UriUtils.IsValidUrl(url);
		}

		public string GetFacebookUsername(string url)
		{
			// A trailing slash stays in the result, so "/name/" yields "name/".
			return new Uri(url).Segments.Last();
		}

		public bool IsTwitterUrlValid(string url)
		{
			return UriUtils.IsValidUrl(url);
		}

		public string GetTwitterUsername(string url)
		{
			return string.Format("@{0}", new Uri(url).Segments.Last());
		}

		public bool IsVkUrlValid(string url)
		{
			return UriUtils.IsValidUrl(url);
		}

		public string GetVkUsername(string url)
		{
			return new Uri(url).Segments.Last();
		}
	}
}
