using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Classes
{
    /// <summary>
    /// The answer of the similar patients window: cancel, or the patient to go on with.
    /// </summary>
    public class SimilarPatientResult
    {
        public bool Cancel { get; set; }

        public IPatient Patient { get; set; }
    }
}
