// Stand-in for the resource class of MvvmCross 4's library MvvmCross.Plugins.Network.Droid: the app's designer copies its own ids
// into these fields at start (Resource.UpdateIdValues); until then they are 0 and null.

namespace MvvmCross.Plugins.Network.Droid
{
	public partial class Resource
	{
		public partial class Attribute
		{
			public static int MvxBind;
			public static int MvxDropDownItemTemplate;
			public static int MvxGroupItemTemplate;
			public static int MvxItemTemplate;
			public static int MvxLang;
			public static int MvxSource;
			public static int MvxTemplate;
		}

		public partial class Id
		{
			public static int MvvmCrossTagId;
			public static int MvxBindingTagUnique;
		}

		public partial class String
		{
			public static int ApplicationName;
			public static int Hello;
		}

		public partial class Styleable
		{
			public static int[] MvxBinding;
			public static int MvxBinding_MvxBind;
			public static int MvxBinding_MvxLang;
			public static int[] MvxControl;
			public static int MvxControl_MvxTemplate;
			public static int[] MvxExpandableListView;
			public static int MvxExpandableListView_MvxGroupItemTemplate;
			public static int[] MvxImageView;
			public static int MvxImageView_MvxSource;
			public static int[] MvxListView;
			public static int MvxListView_MvxDropDownItemTemplate;
			public static int MvxListView_MvxItemTemplate;
		}
	}
}
