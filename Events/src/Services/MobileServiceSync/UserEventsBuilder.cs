/*
 * Builds user events stamped with the current user, conference and device. Each Build method gets
 * a fresh event from CreateEmptyUserEvent, which fills the identity fields and a UTC timestamp.
 * The method then sets the event name and, for some events, a small JSON object in AdditionalInfo.
 * General actions yield GamificationEvent objects; beacon sightings yield BeaconEvent objects
 * carrying UUID, major and minor. All builder state is readonly, so one instance can build any
 * number of events.
 */
using System;
using Events.Conference;
using Events.Domain.Entities;
using Events.Services.iBeacons;
using Events.Services.Login;
using Json = Newtonsoft.Json.JsonConvert;

namespace Events.Services.MobileServiceSync
{
  public sealed class UserEventsBuilder
  {
    private readonly IUserInfo _userInfo;
    private readonly int _conferenceId;
    private readonly string _deviceId;

    /// <summary>
    /// The user and id are read from the conference once, here, so later changes to conference.User
    /// do not reach this builder.
    /// </summary>
    public UserEventsBuilder(string deviceId, IConference conference) : this(deviceId, conference.User, conference.Id)
    {
    }

    public UserEventsBuilder(string deviceId, IUserInfo userInfo, int conferenceId)
    {
      _userInfo = userInfo;
      _conferenceId = conferenceId;
      _deviceId = deviceId;
    }

    public UserEvent BuildDocumentLoadedEvent(string documentName)
    {
      // An anonymous object takes its property names from the variables, so documentName "a.pdf"
      // serializes to {"documentName":"a.pdf"}.
      var additionalInfo = Json.SerializeObject(new {documentName});
      var result = CreateEmptyUserEvent<GamificationEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "DocumentLoaded";
      result.AdditionalInfo = additionalInfo;
      return result;
    }


    /// <summary>
    /// Same payload as the loaded event; only the name differs.
    /// </summary>
    public UserEvent BuildDocumentOpenedEvent(string documentName)
    {
      var additionalInfo = Json.SerializeObject(new {documentName});
      var result = CreateEmptyUserEvent<GamificationEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "DocumentOpened";
      result.AdditionalInfo = additionalInfo;
      return result;
    }

    public UserEvent BuildCreateQuestionEvent()
    {
      // AdditionalInfo is not set for this event, nor for the logout event.
      var result = CreateEmptyUserEvent<GamificationEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "QuestionCreated";
      return result;
    }

    public UserEvent BuildRateEvent(float rating, int sessionId)
    {
      // Example: rating 4.5 and session 12 give {"rating":4.5,"sessionId":12}.
      var additionalInfo = Json.SerializeObject(new {rating, sessionId});
      var result = CreateEmptyUserEvent<GamificationEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "SessionRated";
      result.AdditionalInfo = additionalInfo;
      return result;
    }

    public UserEvent BuildAuthorizeEvent(UserPermissions permissions)
    {
      string permissionsStr = null;
      // Only Initial and Full are mapped, to "Low" and "Full". Any other value leaves
      // permissionsStr null, and the JSON becomes {"permissionsLevel":null}.
      switch (permissions)
      {
        case UserPermissions.Initial:
          permissionsStr = "Low";
          break;
        case UserPermissions.Full:
          permissionsStr = "Full";
          break;
      }

      var additionalInfo = Json.SerializeObject(new {permissionsLevel = permissionsStr});
      var result = CreateEmptyUserEvent<GamificationEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "UserLoggedIn";
      result.AdditionalInfo = additionalInfo;
      return result;
    }

    public UserEvent BuildLogoutEvent()
    {
      var result = CreateEmptyUserEvent<GamificationEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "UserLoggedOut";
      return result;
    }

    public UserEvent BuildBeaconTrackerStateEvent(BluetoothState bluetoothState, LocationAuthorizationStatus locationState)
    {
      // Both states are turned into their enum names here, so this JSON does not depend on how the
      // serializer writes enums.
      var additionalInfo = Json.SerializeObject(new { BluetoothState = bluetoothState.ToString(), LocationState = locationState.ToString() });
      var result = CreateEmptyUserEvent<GamificationEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "BeaconTrackerStateChanged";
      result.AdditionalInfo = additionalInfo;
      return result;
    }

    public BeaconEvent BuildBeaconEnteredEvent(string uuid, ushort major, ushort minor)
    {
      var result = CreateEmptyUserEvent<BeaconEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "BeaconEntered";
      result.Uuid = uuid;
      // Major and minor widen from ushort to the event's int properties without loss.
      result.Major = major;
      result.Minor = minor;
      return result;
    }

    /// <summary>
    /// Same shape as the entered event; only Name tells the two apart.
    /// </summary>
    public BeaconEvent BuildBeaconLeftEvent(string uuid, ushort major, ushort minor)
    {
      var result = CreateEmptyUserEvent<BeaconEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "BeaconLeft";
      result.Uuid = uuid;
      result.Major = major;
      result.Minor = minor;
      return result;
    }

    public BeaconEvent BuildBeaconProximityUpdatedEvent(string uuid, ushort major, ushort minor, BeaconProximity oldProximity, BeaconProximity newProximity)
    {
      // The proximities are passed as enum values, so their JSON form follows the serializer's
      // enum handling.
      var additionalInfo = Json.SerializeObject(new { OldProximity = oldProximity, NewProximity = newProximity });
      var result = CreateEmptyUserEvent<BeaconEvent>(_userInfo, _conferenceId, _deviceId);
      result.Name = "BeaconProximityUpdated";
      result.AdditionalInfo = additionalInfo;
      result.Uuid = uuid;
      result.Major = major;
      result.Minor = minor;
      return result;
    }

    /// <summary>
    /// The new() constraint lets one method construct both GamificationEvent and BeaconEvent. Each
    /// call sets Deleted to false and stamps TimestampUtc with DateTime.UtcNow, which is the build
    /// time.
    /// </summary>
    private static TEvent CreateEmptyUserEvent<TEvent>(IUserInfo userInfo, int conferenceId, string deviceId) where TEvent : UserEvent, new()
    {
      var result = new TEvent
      {
        UserId = userInfo == null ? null : userInfo.Pincode,
        ConferenceId = conferenceId,
        ApplicationId = deviceId,
        Deleted = false,
        TimestampUtc = DateTime.UtcNow,
        ExternalId = ExternalUserId(userInfo),
      };
      return result;
    }

    /// <summary>
    /// Yields the id only when TryGetExternalId reports success; otherwise ExternalId stays null
    /// rather than taking the out value.
    /// </summary>
    private static int? ExternalUserId(IUserInfo userInfo)
    {
      int externalId;
      return userInfo.TryGetExternalId(out externalId) ? externalId : (int?)null;
    }
  }
}
