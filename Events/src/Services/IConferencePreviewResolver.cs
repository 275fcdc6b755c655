using Events.Data.DTO;
using System;

namespace Events.Services
{
	/// <summary>
	/// Resolves which URL to show in the conference preview.
	/// </summary>
	public interface IConferencePreviewResolver
	{
        /// <summary>
        /// Resolves conference url to be displayed in preview
        /// </summary>
        /// <param name="startupBundle">Conference info</param>
	    Uri ResolveUri(ConferenceStartupBundle startupBundle);
	}
}
