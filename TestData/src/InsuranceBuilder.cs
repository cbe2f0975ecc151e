/*
 * Builds a default Insurance for tests. A static counter gives each new builder a distinct
 * numbered name, and WithType picks which Provides flags are true for a billing law.
 */
using System.Linq;
using System.Reflection;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class InsuranceBuilder : BuilderBase<Insurance, InsuranceBuilder>
    {
        /// <summary>
        /// The counter is shared by all InsuranceBuilder instances for the whole test run. Builders
        /// constructed one after another produce names ending in 1, 2, 3, while Id stays 1.
        /// </summary>
        static int _id = 1;

        public InsuranceBuilder()
        {
            Entity = new Insurance();
            With(i => i.Id = 1);
            // The action runs at once inside With, so the name uses _id before the increment
            // below.
            With(i => i.Name = string.Format("Versicherung{0}", _id));
            With(i => i.BagNumber = "0001");
            With(i => i.Address = new AddressBuilder().Get());
            With(i => i.AcceptsTiersPayant = true);
            With(i => i.ProvidesKvg = true);
            With(i => i.InsurerEan = "7601003002041");
            With(i => i.RecipientEan = "7601003002041");

            _id++;
        }

        /// <summary>
        /// Finds every property whose name starts with Provides and sets it to whether its
        /// lowercased name contains the law's lowercased DisplayName. A DisplayName of Kvg would
        /// leave ProvidesKvg true and every other Provides property false.
        /// </summary>
        public InsuranceBuilder WithType(BillingLawType law)
        {
            var typeProperties = typeof(Insurance).GetProperties().Where(p => p.Name.StartsWith("Provides"));

            foreach (var typeProperty in typeProperties)
            {
                typeProperty.SetValue(Entity, typeProperty.Name.ToLower().Contains(law.DisplayName.ToLower()));
            }

            return this;
        }
    }
}
