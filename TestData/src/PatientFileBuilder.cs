/*
 * Builds a PatientFile for tests, editable by default and dated today. Optional steps make it
 * read-only or attach a patient.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class PatientFileBuilder : BuilderBase<PatientFile, PatientFileBuilder>
    {
        public PatientFileBuilder()
        {
            Entity = new PatientFile
            {
                FileName = "Test.docx",
                CategoryId = 1,
                Comment = "Lorem ipsum dolor si amet",
                Date = System.DateTime.Today,
                IsEditable = true
            };
        }

        /// <summary>
        /// Turns off IsEditable, which the constructor sets to true.
        /// </summary>
        public PatientFileBuilder NotEditable()
        {
            return With(x => x.IsEditable = false);
        }

        /// <summary>
        /// Sets the Patient from a new PatientBuilder and fixes PatientId to 1 in a separate step.
        /// PatientId is not read from the attached patient.
        /// </summary>
        public PatientFileBuilder WithPatient()
        {
            return With(x => x.Patient = new PatientBuilder().Get()).With(x => x.PatientId = 1);
        }
    }
}
