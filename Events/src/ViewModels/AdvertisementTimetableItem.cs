/*
 * Presents an advertisement as a schedule entry. Colors are converted once in the constructor,
 * while the layout values X, Y, Width and Minutes are set from outside. On every read, Minutes
 * decides whether the logo and the title are shown.
 */
using Events.Data.Domain.Entities;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.UI;
using System;

namespace Events.ViewModels
{
    public class AdvertisementTimetableItem : MvxViewModel, IScheduleEvent
    {
        const int MinimumMinutesToShowLogo = 15;
        const int MinimumMinutesToShowBoth = 30;

        readonly Advertisement _model;
        readonly MvxColor _startColor;
        readonly MvxColor _endColor;
        readonly MvxColor _textColor;

        public AdvertisementTimetableItem(Advertisement model)
        {
            _model = model;
            // Missing gradient colors fall back to transparent, but TitleColor is converted
            // without such a check.
            _startColor = model.ColorFrom == null ? MvxColors.Transparent : MvxColorExtension.ColorFromHexString(_model.ColorFrom);
            _endColor = model.ColorTo == null ? MvxColors.Transparent : MvxColorExtension.ColorFromHexString(_model.ColorTo);
            _textColor = MvxColorExtension.ColorFromHexString(_model.TitleColor);
        }

        internal Advertisement Model
        {
            get { return _model; }
        }

        public MvxColor StartColor
        {
            get { return _startColor; }
        }
        public MvxColor EndColor
        {
            get { return _endColor; }
        }
        public MvxColor TextColor
        {
            get { return _textColor; }
        }
        public AdvertisementTapAction TapAction
        {
            get { return _model.ActionOnTap; }
        }
        public string BackgroundImageUrl
        {
            get
            {
                return _model.BackgroundStyle == AdvertisementBackgroundStyle.Image
                    ? _model.ImagePath
                    : null;
            }
        }
        public string LogoImageUrl
        {
            get
            {
                // The logo appears only from 15 minutes on; for example, Minutes = 10 gives null
                // even when LogoPath is set.
                return Minutes < MinimumMinutesToShowLogo
                    ? null
                    : _model.LogoPath;
            }
        }

        #region IScheduleEvent Members

        public int X { get; set; }
        public int Width { get; set; }
        public int Minutes { get; set; }
        public int Y { get; set; }
        public int Id { get { return _model.Id; } }
        public ScheduleEventType Type { get { return ScheduleEventType.Advertisement; } }

        bool CanShowTitle()
        {
            // With a logo, the title needs 30 minutes: Minutes = 20 shows the logo alone, and 30
            // shows both. Without a logo, any length passes.
            return Minutes >= MinimumMinutesToShowBoth || LogoImageUrl == null;
        }

        public string Title
        {
            get { return _model.ShowTitle && CanShowTitle() ? _model.Title : null; }
            // The title is derived from the model, so assigning it always throws.
            set { throw new InvalidOperationException("IScheduleEvent.Title set is not supported"); }
        }

        public bool ClickAllowed()
        {
            // Only advertisements whose tap action opens a URL react to taps.
            return _model.ActionOnTap == AdvertisementTapAction.OpenUrl;
        }

        #endregion
    }
}
