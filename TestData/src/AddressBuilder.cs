/*
 * Builds an Address test entity prefilled with street, zip, city and country code, set through
 * chained With calls that later calls can override.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class AddressBuilder : BuilderBase<Address, AddressBuilder>
    {
        public AddressBuilder()
        {
            Entity = new Address();
            With(a => a.Street1 = "Musterstrasse 100a")
                .With(a => a.Zip = "9100")
                .With(a => a.City = "Herisau")
                .With(a => a.Country = "CH");
        }
    }
}
