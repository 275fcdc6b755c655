/*
 * Holds the JSON reply to the content-URL request: the keys updateUrl and locale fill the two
 * properties, and ToString prints both in quotes.
 */
using Newtonsoft.Json;

namespace Events.Backend.DataStructures
{
	public class UpdateInfoBundle
	{
		[JsonProperty("updateUrl")]
		public string UpdateBasePath { get; set; }

		[JsonProperty("locale")]
		public string ContentLocale { get; set; }

		public override string ToString()
		{
			return string.Format("[UpdateInfoBundle: UpdateBasePath=\"{0}\"; ContentLocale=\"{1}\";]", UpdateBasePath, ContentLocale);
		}

	}
}
