/*
 * Takes an HTML string and returns a processed HTML string.
 */
namespace Events.Services
{
	public interface IAboutHtmlPreprocessor
	{
	    string Process(string html);
	}
}
