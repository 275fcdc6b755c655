using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// Runs the app as a phone runs it: the device stand-in (stubs/Device) against the backend stand-in, in a process of
	/// its own, since the app takes the process's device, MvvmCross and network globals for itself. Returns the screen
	/// after the start, then after each command (each starting with the command).
	/// </summary>
	static class DeviceRun
	{
		public static string [] Run (string dataDirectory, params string [] commands) => RunWithBackend (null, dataDirectory, commands);

		/// <summary>
		/// Runs the commands, then quit, and checks that the run went through them all with no error on any screen.
		/// </summary>
		public static string [] RunChecked (string backendDirectory, string dataDirectory, params string [] commands)
		{
			var screens = RunWithBackend (backendDirectory, dataDirectory, commands.Concat (new [] { "quit" }).ToArray ());
			Assert.True (screens.Length == commands.Length + 2, "the run stopped early:\n" + string.Join ("\n> ", screens));
			foreach (var screen in screens)
				Assert.DoesNotContain ("\nerror: ", "\n" + screen);
			return screens;
		}

		/// <summary>
		/// Run with the backend stand-in serving the data folder backendDirectory (null: its sample data).
		/// </summary>
		public static string [] RunWithBackend (string backendDirectory, string dataDirectory, params string [] commands)
		{
			var data = dataDirectory ?? Path.Combine (Path.GetTempPath (), "events-device-" + Guid.NewGuid ().ToString ("N"));
			var script = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ("N") + ".txt");
			File.WriteAllLines (script, commands);
			// Working in its data folder: the app unpacks web bundles under the current directory.
			var start = new ProcessStartInfo (Environment.GetEnvironmentVariable ("DOTNET_HOST_PATH") ?? "dotnet") {
				RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false, WorkingDirectory = Directory.CreateDirectory (data).FullName
			};
			foreach (var arg in new [] { Path.Combine (AppContext.BaseDirectory, "Device.dll"), "--data", data, "--script", script })
				start.ArgumentList.Add (arg);
			if (backendDirectory != null) {
				start.ArgumentList.Add ("--backend");
				start.ArgumentList.Add (backendDirectory);
			}
			string output;
			using (var device = Process.Start (start)) {
				device.StandardError.ReadToEndAsync ();
				var read = device.StandardOutput.ReadToEndAsync ();
				if (!read.Wait (TimeSpan.FromMinutes (4)))
					device.Kill (true);
				device.WaitForExit ();
				output = read.Result;
			}
			try {
				File.Delete (script);
				if (dataDirectory == null)
					Directory.Delete (data, true);
			} catch (IOException) { }
			return output.Split ("\n> ");
		}
	}
}
