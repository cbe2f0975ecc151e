/*
 * Declares one call that opens a patient by id through the third-party adapter.
 */
namespace Belvinix.Common.Interfaces.ThirdParty
{
    public interface IHeyexAdapter
    {
        void OpenPatient(int patientId);
    }
}
