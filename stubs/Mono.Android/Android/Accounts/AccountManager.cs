// Stand-in for Mono.Android's Android.Accounts: the device has no accounts signed in.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Accounts
{
	[Register ("android/accounts/Account", DoNotGenerateAcw = true)]
	public class Account : Java.Lang.Object
	{
		public Account (string name, string type) { Name = name; Type = type; }
		public string Name { get; }
		public string Type { get; }
	}

	[Register ("android/accounts/AccountManager", DoNotGenerateAcw = true)]
	public class AccountManager : Java.Lang.Object
	{
		internal static readonly AccountManager Instance = new AccountManager ();

		AccountManager () { }
		protected AccountManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static AccountManager Get (Context context) => Instance;
		public Account [] GetAccounts () => new Account [0];
		/// <summary>
		/// Ignores type, returning no accounts; Android returns the device's accounts of that type.
		/// </summary>
		public Account [] GetAccountsByType (string type) => new Account [0];
	}
}
