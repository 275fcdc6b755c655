// Stand-in for the resource class of MvvmCross 4's library MvvmCross.Plugins.Sqlite.Droid: the app's designer copies its own ids
// into these fields at start (Resource.UpdateIdValues); until then they are 0 and null.

namespace MvvmCross.Plugins.Sqlite.Droid
{
	public partial class Resource
	{
		public partial class String
		{
			public static int ApplicationName;
			public static int Hello;
		}
	}
}
