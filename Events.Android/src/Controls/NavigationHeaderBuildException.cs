/*
 * Exception type that carries only a message and is marked serializable.
 */
using System;

namespace Events.Android.Controls
{
	[Serializable]
	internal sealed class NavigationHeaderBuildException : Exception {
		public NavigationHeaderBuildException(string message) : base( message ) {
		}
	}
}
