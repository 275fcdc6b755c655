/*
 * Backs the About screen. It takes the background path from the navigation bundle and produces the
 * HTML to show: it finds about.html, preferring the current conference's copy over the app
 * bundle's, reads it as text and passes the text through the registered IAboutHtmlPreprocessor.
 */
#region using

using System.IO;
using MvvmCross.Platform;
using Events.Services;

#endregion

namespace Events.ViewModels
{
    public class AboutDescriptionViewModel : BaseViewModel
    {
        public const string ContentMimeType = "text/html";
        public const string ContentEncoding = "UTF-8";

        public string Background { get; private set; }

        protected override void InitFromBundle(MvvmCross.Core.ViewModels.IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            string value;
            // If the key is missing, Background keeps its previous value, which is null on a fresh
            // instance.
            if (parameters.Data.TryGetValue("background", out value))
            {
                Background = value;
            }
        }

        public EVResource.IResource AboutResource
        {
            get
            {
                EVResource.IResource resource = EVResources.CurrentConferenceResources.GetResource(
                                                    Components.Impl.AboutDescriptionComponent.HtmlFile);
                // Falls back to the copy shipped in the app bundle when the conference has none.
                // The fallback is returned even if it does not exist either, so callers must check
                // Exists.
                if (!resource.Exists)
                {
                    resource = EVResource.EVBundle.Instance.GetBundleResource(
                                            Components.Impl.AboutDescriptionComponent.HtmlFile);
                }

                return resource;
            }
        }

        public string HtmlContent
        {
            get
            {
                // The resource is looked up and read again on every access; nothing is cached.
                EVResource.IResource resource = AboutResource;
                string str = null;

                if (resource.Exists)
                {
                    using (Stream stream = resource.Open())
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            str = reader.ReadToEnd();
                        }
                    }
                }
                // When neither resource exists, str is still null at this point and is passed to
                // the preprocessor as it is.
                var aboutProcessor = Mvx.Resolve<IAboutHtmlPreprocessor>();

                str = aboutProcessor.Process(str);
                return str;
            }
        }

        public override string Title { get { return Strings.Title_about; } }

        public override string ScreenName
        {
            get
            {
                return "About";
            }
        }
    }
}
