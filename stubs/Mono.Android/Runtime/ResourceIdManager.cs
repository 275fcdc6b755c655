// Stand-in for Mono.Android's Android.Runtime.ResourceIdManager: the app's Resource designer class hands its
// ids to the libraries' Resource classes (its UpdateIdValues), once.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		static bool done;

		public static void UpdateIdValues ()
		{
			if (done)
				return;
			var app = Android.Host.Device.AppAssembly ?? Assembly.GetEntryAssembly ();
			var resource = app?.GetTypes ().FirstOrDefault (t => t.Name == "Resource" && !t.IsNested && t.GetMethod ("UpdateIdValues", BindingFlags.Public | BindingFlags.Static) != null);
			if (resource == null)
				return;
			done = true;
			resource.GetMethod ("UpdateIdValues", BindingFlags.Public | BindingFlags.Static).Invoke (null, null);
		}
	}
}
