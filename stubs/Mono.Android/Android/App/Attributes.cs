// Stand-in for Mono.Android's manifest attributes (Android.App.*Attribute, Android.Content.*Attribute):
// the device reads them from the app's classes as Android reads AndroidManifest.xml.
using System;
using Android.Content.PM;
using Android.Views;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ApplicationAttribute : Attribute
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool AllowBackup { get; set; }
		public bool Debuggable { get; set; }
		public bool LargeHeap { get; set; }
		public bool HardwareAccelerated { get; set; }
		public Type BackupAgent { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public bool Exported { get; set; }
		public bool Enabled { get; set; } = true;
		public bool ExcludeFromRecents { get; set; }
		public bool FinishOnTaskLaunch { get; set; }
		public bool AlwaysRetainTaskState { get; set; }
		public bool HardwareAccelerated { get; set; }
		public string TaskAffinity { get; set; }
		public Type ParentActivity { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
		public ConfigChanges ConfigurationChanges { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
		public string Permission { get; set; }
		public string Process { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceAttribute : Attribute
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public bool Exported { get; set; }
		public bool Enabled { get; set; } = true;
		public string Permission { get; set; }
		public string Process { get; set; }
		public bool IsolatedProcess { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) { Actions = actions; }
		public string [] Actions { get; }
		public string [] Categories { get; set; }
		public string DataScheme { get; set; }
		public string [] DataSchemes { get; set; }
		public string DataHost { get; set; }
		public string [] DataHosts { get; set; }
		public string DataPort { get; set; }
		public string DataPath { get; set; }
		public string [] DataPaths { get; set; }
		public string DataPathPrefix { get; set; }
		public string [] DataPathPrefixes { get; set; }
		public string DataPathPattern { get; set; }
		public string [] DataPathPatterns { get; set; }
		public string DataMimeType { get; set; }
		public string [] DataMimeTypes { get; set; }
		public int Priority { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public bool AutoVerify { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute (string name) { Name = name; }
		public string Name { get; }
		public string Value { get; set; }
		public string Resource { get; set; }
	}
}

namespace Android.Content
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public bool Exported { get; set; }
		public bool Enabled { get; set; } = true;
		public string Permission { get; set; }
		public string Process { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ContentProviderAttribute : Attribute
	{
		public ContentProviderAttribute (string [] authorities) { Authorities = authorities; }
		public string [] Authorities { get; }
		public string Name { get; set; }
		public bool Exported { get; set; }
		public bool Enabled { get; set; } = true;
		public bool GrantUriPermissions { get; set; }
	}
}
