/*
 * Exposes a computed Schedule together with operations to reset and precalculate it.
 */
namespace Events.Services
{
    public interface IScheduleCalculatorService
    {
        Schedule Schedule { get; }

        void Reset();

        void Precalculate();
    }
}
