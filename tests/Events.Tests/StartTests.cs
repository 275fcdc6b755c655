using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// The app started as a phone starts it: the device stand-in (stubs/Device, the Phone behind its script commands)
	/// runs it against the backend stand-in. In a process of its own, since the app takes the process's device,
	/// MvvmCross and network globals (its HTTP clients keep the proxy they first saw) for itself.
	/// </summary>
	public sealed class StartTests
	{
		/// <summary>
		/// The conference list (both sections), the first sample conference's card, its networking login start
		/// (skipped), then the drawer menu with the conference's components that a user not signed in may see: those
		/// of its Settings.xml with a name and no ACL, in that order.
		/// </summary>
		[Fact]
		public void The_conference_list_leads_to_the_drawer_menu_of_the_first_sample_conference ()
		{
			var screens = DeviceRun.Run (null, "tap Mobile DevDays", "tap Open", "tap Skip", "menu", "quit");

			// The screen after the start, then after each command ("> command").
			foreach (var text in new [] { "Upcoming conferences", "Mobile DevDays", "Past conferences", "Northern Health Summit" })
				Assert.Contains ("\"" + text + "\"", screens [0]);
			var drawer = screens.Single (s => s.StartsWith ("menu", StringComparison.Ordinal));
			Assert.Contains ("== ConferencePresentationView", drawer);
			Assert.Contains ("(drawer open)", drawer);
			var menu = drawer.Substring (drawer.IndexOf ("navigation_menu_list", StringComparison.Ordinal));
			var settings = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "data", "conferences", "101", "content", "en", "Settings.xml"));
			var names = settings.Root.Element ("UIComponents").Elements ()
				.Where (c => c.Attribute ("name") != null && c.Element ("ACL") == null).Select (c => "\"" + c.Attribute ("name").Value + "\"").ToList ();
			Assert.Equal (17, names.Count);
			var at = 0;
			foreach (var name in names) {
				at = menu.IndexOf (name, at, StringComparison.Ordinal);
				Assert.True (at >= 0, name + " is not in the drawer menu (in order):\n" + menu);
			}
		}
	}
}
