/*
 * Builds a Diagnosis for tests. By default it uses a code of type TiCode in chapter P, and
 * WithIcd10 switches it to an ICD-10 code.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class DiagnosisBuilder : BuilderBase<Diagnosis, DiagnosisBuilder>
    {
        public DiagnosisBuilder()
        {
            Entity = new Diagnosis();

            With(diagnosis => diagnosis.Chapter = (int)TiChapterType.P);
            With(diagnosis => diagnosis.Type = (int)DiagnosisType.TiCode);
            With(diagnosis => diagnosis.Code = "P1");
            With(diagnosis => diagnosis.Text = "Lid / Konjuktiva");
        }

        /// <summary>
        /// Replaces text, code and type, but keeps the Chapter set in the constructor. It returns
        /// this so that calls can be chained.
        /// </summary>
        public DiagnosisBuilder WithIcd10()
        {
            With(diagnosis => diagnosis.Text = "Cholera");
            With(diagnosis => diagnosis.Code = "A00");
            With(diagnosis => diagnosis.Type = (int)DiagnosisType.Icd10);

            return this;
        }
    }
}
