// Stand-in for MvvmCross 4's Android globals (MvvmCross.Platform.Droid): what the set-up tells the rest of the app.
using System.Reflection;
using Android.Content;

namespace MvvmCross.Platform.Droid
{
	public interface IMvxAndroidGlobals
	{
		string ExecutableNamespace { get; }
		Assembly ExecutableAssembly { get; }
		Context ApplicationContext { get; }
	}
}
