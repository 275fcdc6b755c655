/*
 * Event data carrying a count, Length, set once at construction.
 */
using System;
namespace Events.Components.Twitter
{
	public class TwitterUpdateEventArgs : EventArgs
	{
		public TwitterUpdateEventArgs (int length)
		{
			Length = length;
		}

		public int Length { get; private set; }
	}
}
