/*
 * Builds a DignitySection for tests with code 100 and type Dignity. It carries one text entry for
 * each of four languages.
 */
using System.Collections.Generic;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class DignitySectionBuilder : BuilderBase<DignitySection, DignitySectionBuilder>
    {
        public DignitySectionBuilder()
        {
            // The entity is filled with an object initializer instead of With calls, because the
            // nested Texts list is easier to write inline.
            Entity = new DignitySection
            {
                Code = "100",
                Type = (int)DignitySectionType.Dignity,
                Texts = new List<DignitySectionText>
                {
                    new DignitySectionText
                    {
                        // Languages are given as two-letter codes. The list has de, fr, it and en,
                        // each with one text.
                        Language = "de",
                        Text = "Dignität"
                    },
                    new DignitySectionText
                    {
                        Language = "fr",
                        Text = "Valeur intrinsèque"
                    },
                    new DignitySectionText
                    {
                        Language = "it",
                        Text = "Valore intrinseco"
                    },
                    new DignitySectionText
                    {
                        Language = "en",
                        Text = "Dignity"
                    }
                }
            };
        }
    }
}
