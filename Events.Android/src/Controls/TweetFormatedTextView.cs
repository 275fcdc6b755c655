/*
 * A text view for tweet text: it decodes HTML to plain text, colours hashtags, and turns
 * @-mentions and web addresses into tappable links in the link colour without underline. Each
 * assignment to TweetText reparses and replaces the shown text. All four constructors call
 * Initialize, so links respond to taps however the view is created.
 */
using MvvmCross.Platform;
using System;
using Android.Text;
using Android.Text.Style;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Widget;
using Android.Runtime;
using Android.App;
using Android.Util;
using Android.Content;

namespace Events.Android.Controls
{
    public class TweetFormatedTextView : TextView
    {
        private string _tweetText;

        /// <summary>
        /// A tag must start the text or follow whitespace and contain at least one letter or
        /// underscore, so "#123" alone is skipped but "#a1" matches; the match includes the #.
        /// </summary>
        private const string HashTagPattern = @"(?:(?<=\s)|^)#(\w*[A-Za-z_]+\w*)";
        /// <summary>
        /// Same rule as hashtags, applied to @-mentions; the match includes the @.
        /// </summary>
        private const string TweetUserPattern = @"(?:(?<=\s)|^)@(\w*[A-Za-z_]+\w*)";
        private const string HashTagLinkTemplate = "https://twitter.com/search?q=%23{0}&src=hash";
        private const string TweetUserLinkTemplate = "https://twitter.com/{0}";
        private const string UrlPattern = @"\b(?:https?://|www\.)\S+\b";
        /// <summary>
        /// Both colours are read from app resources once, when the type first loads.
        /// </summary>
        private static readonly Color hashTagColor = Application.Context.Resources.GetColor(Resource.Color.HashTagColor);
        private static readonly Color linkColor = Application.Context.Resources.GetColor(Resource.Color.LinkColor);


        public TweetFormatedTextView(Context context)
            : base(context)
        {
            Initialize();
        }

        public TweetFormatedTextView(Context context, IAttributeSet attrs) 
            : base(context, attrs)
        {
            Initialize();
        }

        protected TweetFormatedTextView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Initialize();
        }

        public TweetFormatedTextView(Context context, IAttributeSet attrs, int defStyle) 
            : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Without a link movement method the URL spans would be drawn, but taps would not open
            // them.
            MovementMethod = global::Android.Text.Method.LinkMovementMethod.Instance;
        }

        public string TweetText
        {
            get { return _tweetText; }
            set
            {
                _tweetText = value;
                // Spans are rebuilt from scratch on every set; a null value shows empty text.
                SetText(ParseText(_tweetText), BufferType.Normal);
            }
        }

        private Java.Lang.ICharSequence ParseText(string text)
        {
            try
            {
                if (text != null)
                {
                    // HTML is decoded first, so all match indexes below refer to the plain text
                    // the builder holds.
                    text = Html.FromHtml(text).ToString();
                    var spannable = new SpannableStringBuilder(text);

                    // set hash tags
                    foreach (var item in Regex.Matches(text, HashTagPattern))
                    {
                        var match = item as Match;
                        int start = match.Index;
                        int end = start + match.Length;
                        // One span a tag: setting a span that is already set moves it.
                        spannable.SetSpan(new ForegroundColorSpan(hashTagColor), start, end, SpanTypes.ExclusiveExclusive);
                    }

                    // set tweet users
                    foreach (var item in Regex.Matches(text, TweetUserPattern))
                    {
                        var match = item as Match;
                        int start = match.Index;
                        int end = start + match.Length;
                        // match.Value keeps the @, so "@abc" fills the template with "@abc".
                        var link = string.Format(TweetUserLinkTemplate, match.Value);
                        var urlSpan = new CustomUrlSpan(link, linkColor, false);
                        spannable.SetSpan(urlSpan, start, end, SpanTypes.ExclusiveExclusive);
                    }

                    // set urls
                    foreach (var item in Regex.Matches(text, UrlPattern))
                    {
                        var match = item as Match;
                        int start = match.Index;
                        int end = start + match.Length;
                        var stringUrl = match.Value;

                        var urlSpan = new CustomUrlSpan(stringUrl, linkColor, false);
                        spannable.SetSpan(urlSpan, start, end, SpanTypes.ExclusiveExclusive);
                    }

                    return spannable;
                }

                // Null input yields an empty builder rather than null.
                return new SpannableStringBuilder();
            }
            catch (Exception ex)
            {
                // The error message is logged, then the original exception is rethrown to the
                // setter's caller.
                Mvx.Resolve<global::Events.Services.Logger>().Error("ParseText", ex.Message);
                throw;
            }
        }
    }
}
