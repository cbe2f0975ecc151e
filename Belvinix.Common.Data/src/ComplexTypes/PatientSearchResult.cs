/*
 * One patient search hit with a description and the name of the field that matched.
 */
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class PatientSearchResult : IPatientSearchResult
    {
        public int Id { get; set; }
        public string PatientDescription { get; set; }
        public int PatientId { get; set; }
        public string MatchingField { get; set; }

        /// <summary>
        /// Returns a shallow clone typed as the interface; all fields are ints or strings, so the
        /// copy shares nothing that can be changed.
        /// </summary>
        public IPatientSearchResult Copy()
        {
            return (IPatientSearchResult)this.MemberwiseClone();
        }
    }
}
