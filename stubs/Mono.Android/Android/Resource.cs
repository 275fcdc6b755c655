// Stand-in for Mono.Android's Android.Resource (android.R): the framework resource ids the app and the
// stand-in name, with their real values.
namespace Android
{
	public sealed partial class Resource
	{
		public sealed partial class Id
		{
			public const int Background = 16908288;
			public const int Content = 16908290;
			public const int Empty = 16908292;
			public const int Icon = 16908294;
			public const int List = 16908298;
			public const int Message = 16908299;
			public const int Progress = 16908301;
			public const int Text1 = 16908308;
			public const int Text2 = 16908309;
			public const int Title = 16908310;
			public const int Button1 = 16908313;
			public const int Button2 = 16908314;
			public const int Button3 = 16908315;
			public const int Home = 16908332;
		}

		public sealed partial class Attribute
		{
			public const int StateFocused = 16842908;
			public const int StateEnabled = 16842910;
			public const int StateChecked = 16842912;
			public const int StateSelected = 16842913;
			public const int StatePressed = 16842919;
			public const int StateActivated = 16843518;
		}

		public sealed partial class Animation
		{
			public const int FadeIn = 17432576;
			public const int FadeOut = 17432577;
		}

		public sealed partial class Layout
		{
			public const int SimpleListItem1 = 17367043;
			public const int SimpleListItem2 = 17367044;
			public const int SimpleSpinnerItem = 17367048;
			public const int SimpleSpinnerDropDownItem = 17367049;
		}

		public sealed partial class Color
		{
			public const int White = 17170443;
			public const int Black = 17170444;
			public const int Transparent = 17170445;
		}

		public sealed partial class String
		{
			public const int Cancel = 17039360;
			public const int No = 17039369;
			public const int Ok = 17039370;
			public const int Yes = 17039379;
		}
	}
}
