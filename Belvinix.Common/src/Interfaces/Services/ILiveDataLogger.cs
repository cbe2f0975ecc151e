/*
 * Declares a logger that is started and stopped by two parameterless calls.
 */
namespace Belvinix.Common.Interfaces.Services
{
    public interface ILiveDataLogger
    {
        void Start();
        void Stop();
    }
}
