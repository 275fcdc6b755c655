using System.Threading.Tasks;
using Events.Conference;

namespace Events.Services
{
	/// <summary>
	/// Low level service managing conference database initialization.
    /// </summary>
	public interface IConferenceInitializer
	{
		/// <summary>
		/// Determines changed conferences and
        /// opens database for them.
    	/// Also identifies unchanged ones (and does nothing about them).
    	/// These operations are fast and suitable for main thread.
		/// </summary>
		void InitializeOnStartup();

		/// <summary>
		/// Implies and
    	/// executes initialization logic based on what was saved in database
    	/// and what the app is needed.
		/// </summary>
		/// <param name="conference">Conference wich will be initialized
        /// or initialization will be resumed</param>
		Task Initialize(IConference conference);
	}
}
