/*
 * Author of a tweet: display name, handle and profile image.
 */
using System;

namespace Events.Components.Twitter
{
    public interface ITwitterUser
    {
        string Name { get; }

        string ScreenName { get; }

        Uri ImageUrl { get; }
    }
}
