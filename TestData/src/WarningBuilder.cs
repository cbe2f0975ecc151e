/*
 * Builds Warning test entities that default to a severe warning titled "DANGER". WithType replaces
 * the severity with any WarningType, stored as its int value.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Data.ComplexTypes;

namespace TestData.Builders
{
    public class WarningBuilder : BuilderBase<Warning, WarningBuilder>
    {
        public WarningBuilder()
        {
            Entity = new Warning();

            With(x => x.Text = "Dangerous")
                .With(x => x.Title = "DANGER")
                .With(x => x.WarningType = (int?)WarningType.Severe);
        }

        public WarningBuilder WithType(WarningType type)
        {
            return With(x => x.WarningType = (int?)type);
        }
    }
}
