/*
 * Declares a named service of a RuntimeServiceType with start, stop and restart calls.
 */
namespace Belvinix.Common.Interfaces.Services
{
    public interface IRuntimeService
    {
        Enums.RuntimeServiceType Type { get; }
        string Name { get; }
        void Start();
        void Stop();
        void Restart();
    }
}
