namespace Events.Services.Schedule
{
    /// <summary>
    /// Behavior for service provides preRender processing schedule items for timeline view :
    /// calculate offsets
    /// prepare data about events for backgrouns view
    /// and 
    /// determine type of view for displaying (usual, thumbnail or mini)
    /// </summary>
    public interface IScheduleCalculatorService
    {
        /// <summary>
        /// Results are valid only after Precalculate; Reset clears them.
        /// </summary>
        Schedule Schedule { get; }

        void Reset();

        void Precalculate();
    }
    
    /// <summary>
    /// Converts minutes to screen size for the timeline.
    /// </summary>
    public interface PPMProvider {
        	/// <summary>
        	/// For example, at 2 DP per minute a 30-minute event is 60 DP tall.
        	/// </summary>
        	float DPInMinute { get; }
        	float PixelsInMinute { get; }
        	int HeaderHeight { get; }
    }
}
