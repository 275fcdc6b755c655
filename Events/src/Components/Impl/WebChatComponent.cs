/*
 * Describes a chat screen read from XML: a display name, an icon and two page paths, one for chat
 * history and one for direct chat with an attendee. Reading Bundle resolves the current conference
 * and its user's pincode, builds the history page address and packs it into a
 * UniversalWebViewModel bundle. The nested UriComposer builds both addresses from the conference's
 * blob storage server, event id, content directory, the app's content version and the configured
 * path, and puts the pincode-derived credentials in the query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Events.Services.Login;
using Events.ViewModels;

namespace Events.Components.Impl
{
	[Component("Chat")]
	public class WebChatComponent : IUIComponent
	{
		[XmlElement("displayName")]
		public String DisplayName { get; set; }

		[XmlElement("icon")]
		public String DisplayIcon { get; set; }

		[XmlElement("historyChatPagePath")]
		public String HistoryChatPage { get; set; }

		[XmlElement("directChatPagePath")]
		public String DirectChatPath { get; set; }

		#region IComponent implementation

		public Boolean IsValid()
		{
			// Both page paths must be non-empty, since UriComposer trims the path and a null path
			// would throw there.
			return !String.IsNullOrEmpty( HistoryChatPage ) && !String.IsNullOrEmpty( DirectChatPath );
		}

		#endregion

		#region IUIComponent implementation

		public string SegmentImageName
		{
			get { return null; }
		}

		public Type ViewModelType
		{
			get
			{
				return typeof( UniversalWebViewModel );
			}
		}

		public string Icon
		{
			get
			{
				return DisplayIcon ?? "chat";
			}
		}

		public MvxBundle Bundle{ 
			get {
				var manager = Mvx.Resolve<IConferenceManager>();
				// The pincode is null when the current conference has no user, and the credentials
				// then become empty strings.
				var pincode = manager.CurrentConference.User?.Pincode;
				return UniversalWebViewModel.CreateViewModelParametersBundle(
					ComposeHistoryCharUri( manager.CurrentConference.Context, pincode ).AbsoluteUri,
					string.Empty,
					Name,
					screenTrackingName: "Chat");
			}
		}
		#endregion

		/// <summary>
		/// The login is the pincode passed through MvxMd5String, the password is the raw pincode,
		/// and the attendee id is added as a third query pair.
		/// </summary>
		public Uri ComposeDirectChatUri( ConferenceContext context, String nullOrPincode, Int32 toAttendee )
		{
			return UriComposer.Compose(
				context, 
				DirectChatPath, 
				new Dictionary<string, string>
				{
					{ "login", nullOrPincode?.MvxMd5String() ?? String.Empty },
					{ "password", nullOrPincode ?? String.Empty },
					{ "toAttendee", toAttendee.ToString() }
				}
			);
		}

		public Uri ComposeHistoryCharUri( ConferenceContext context, String nullOrPincode )
		{
			return UriComposer.Compose(
				context, 
				HistoryChatPage, 
				new Dictionary<string, string>
				{
					{ "login", nullOrPincode?.MvxMd5String() ?? String.Empty },
					{ "password", nullOrPincode ?? String.Empty },
				}
			);
		}

		public void InitComponent()
		{
		}

		public String Name
		{
			get 
			{ 
				return DisplayName ?? Strings.MenuItem_chat;
			}
		}

		private static class UriComposer
		{
			public static Uri Compose( ConferenceContext context, String path, IDictionary<String, String> args )
			{
				return Compose( context.ConferenceId, context.ServerSettings, context.ConferenceContentDir, path, args );
			}

			public static Uri Compose( Int32 conferenceId, Services.ServerConfig.ServerSettings serverSettings, String contentDir, String path, IDictionary<String, String> args )
			{
				var pathWithArgsBuilder = new StringBuilder();
				// Pairs are joined as key=value with & between them, in the dictionary's
				// enumeration order, and values are inserted as given. With no pincode, the
				// history query is "login=&password=".
				foreach( var key in args.Keys )
				{
					if( pathWithArgsBuilder.Length > 0 ) pathWithArgsBuilder.Append( "&" );
					pathWithArgsBuilder.Append( String.Format( "{0}={1}", key, args[ key ] ) );
				}

				var settings = Mvx.Resolve<AppSettings.IAppSettings>();

				// Scheme, host and port come from the blob storage URI, and the path is then
				// replaced in full.
				var builder = new UriBuilder( serverSettings.BlobStorageUri );
				// Conference 12, directory "content", version 3 and path " /chat/history.html/"
				// give "/event-12/content/3/chat/history.html", because spaces and slashes at both
				// ends of the path are trimmed.
				builder.Path = String.Format(
					"/event-{0}/{1}/{2}/{3}", 
					conferenceId, 
					contentDir,
					settings.ContentVersion,
					path.Trim( new [] { ' ', '/' } ) );
				builder.Query = pathWithArgsBuilder.ToString();
				return builder.Uri;

			}
		}
	}
}
