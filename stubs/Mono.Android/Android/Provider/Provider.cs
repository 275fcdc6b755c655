// Stand-in for Mono.Android's Android.Provider names the app uses (MediaStore, ContactsContract, the
// contact data kinds).
namespace Android.Provider
{
	public sealed class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";
	}

	public sealed class ContactsContract
	{
		public sealed class Intents
		{
			public sealed class Insert
			{
				public const string Action = "android.intent.action.INSERT";
			}
		}

		public sealed class CommonDataKinds
		{
			public sealed class Website
			{
				public const string ContentItemType = "vnd.android.cursor.item/website";
			}

			public sealed class Photo
			{
				public const string ContentItemType = "vnd.android.cursor.item/photo";
			}
		}
	}

	public enum PhoneDataKind { Custom = 0, Home = 1, Mobile = 2, Work = 3, FaxWork = 4, FaxHome = 5, Pager = 6, Other = 7 }

	public enum EmailDataKind { Custom = 0, Home = 1, Work = 2, Other = 3, Mobile = 4 }
}
