/*
 * Rewrites the About page HTML before it is shown. It runs each regex in a static table over the
 * text and puts the paired string in place of each match. The one entry swaps a logo marker
 * comment for a centred image paragraph. A null input is returned as null with no replacement.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Events.Logging;
using Events.IOC;

namespace Events.Android.Services
{
	[Implementation(Scope = Events.IOC.Scope.Singletone)]
	internal sealed class AboutHtmlPreprocessor : Events.Services.IAboutHtmlPreprocessor
	{
		private static readonly ILogger _logger;

		static AboutHtmlPreprocessor()
		{
			_logger = LoggerFactory.Create<AboutHtmlPreprocessor>();
		}

		private static readonly IDictionary<Regex, string> _replacementsByRegexMap = new Dictionary<Regex, string>
		{
            {
                new Regex(@"<!--bravodor_logo-->"),
                @"<p><img class='bravodor_logo' style='margin:0 auto; display: block' src='page_about/about_logo.png' width='400px' /></p>"
            },
		};

		string Events.Services.IAboutHtmlPreprocessor.Process(string html)
		{
			// Only hash codes are logged, so the input and output can be told apart in the log
			// without writing out the HTML.
			_logger.Info("Process html: hash={0}", html != null ? html.GetHashCode().ToString() : "<null>");

			var preprocessed = html;
			if (html != null)
			{
				foreach (var pair in _replacementsByRegexMap)
				{
					_logger.Debug("Replacing {0} with {1}", pair.Key.ToString(), pair.Value);
					preprocessed = pair.Key.Replace(preprocessed, pair.Value);
				}
			}

            _logger.Info("Preprocessing result: hash={0}", preprocessed != null ? preprocessed.GetHashCode().ToString() : "<null>");
			return preprocessed;
		}
	}
}
