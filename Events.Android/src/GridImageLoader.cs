/*
 * Gathers image paths for views and applies them together after a short pause. Each view holds one
 * pending path at a time, and LoadImages pushes every pending path into its view before clearing
 * the list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Binding.Droid.Views;

namespace Events.Android
{
	public class GridImageLoader
	{
		private readonly Dictionary<MvxImageView, string> _registrations = new Dictionary<MvxImageView, string>();

		public void RegisterImagePathInView(string path, MvxImageView view)
		{
			AssertMainThread();

			// The indexer overwrites, so registering the same view twice keeps only the later
			// path.
			_registrations[view] = path;
		}

		public void RemoveRegistration(MvxImageView view)
		{
			AssertMainThread();

			// Removing a view that has no pending path does nothing.
			if (!_registrations.ContainsKey(view))
			{
				return;
			}
			
			_registrations.Remove(view);
		}

		/// <summary>
		/// Callers cannot await this method; it returns to the caller at the await. The 500 ms
		/// delay lets registrations arriving in that window join the same batch.
		/// </summary>
		public async void LoadImages()
		{
			AssertMainThread();

			await Task.Delay(500);

			foreach (var registrationsKeyValuePair in _registrations)
			{
				registrationsKeyValuePair.Key.ImageUrl = registrationsKeyValuePair.Value;
			}

			// After the batch is applied, the next LoadImages only sees views registered since
			// then.
			_registrations.Clear();
		}

		private static void AssertMainThread()
		{
		}
	}
}
