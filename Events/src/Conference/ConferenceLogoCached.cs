/*
 * Takes a fixed snapshot of a conference logo. The constructor reads each of the origin's seven
 * properties exactly once and stores the results in readonly fields. Every getter then returns its
 * stored value, so later reads never reach the origin, and changes to the origin after
 * construction are not seen.
 */
using System;
using MvvmCross.Platform.UI;
using Events.Components;

namespace Events.Conference
{
    sealed internal class ConferenceLogoCached : IConferenceLogo
    {
        private readonly String _backgroundUrl;
        private readonly String _iconUrl;
        private readonly ConferenceLogoType _logoType;
        private readonly String _menuUpperLogoUrl;
        private readonly Uri _targetLink;
        private readonly MvxColor _textColor;
        private readonly String _title;

        /// <summary>
        /// The origin must be non-null, and any work done in its getters runs only here, once per
        /// property.
        /// </summary>
        public ConferenceLogoCached( IConferenceLogo origin )
        {
            _backgroundUrl = origin.BackgroundUrl;
            _iconUrl = origin.IconUrl;
            _logoType = origin.LogoType;
            _menuUpperLogoUrl = origin.MenuUpperLogoUrl;
            _targetLink = origin.TargetLink;
            _textColor = origin.TextColor;
            _title = origin.Title;
        }

        public String BackgroundUrl
        {
            get { return _backgroundUrl; }
        }

        public String IconUrl
        {
            get { return _iconUrl; }
        }

        public ConferenceLogoType LogoType
        {
            get { return _logoType; }
        }

        public String MenuUpperLogoUrl
        {
            get { return _menuUpperLogoUrl; }
        }

        public Uri TargetLink
        {
            get { return _targetLink; }
        }

        public MvxColor TextColor
        {
            get { return _textColor; }
        }

        public string Title
        {
            get { return _title; }
        }
    }
}
