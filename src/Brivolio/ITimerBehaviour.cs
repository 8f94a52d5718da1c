/*
 * Declares a single parameterless callback that timer-driven objects implement.
 */
namespace Brivolio
{
    public interface ITimerBehaviour
    {
        void TimerUpdate();
    }
}
