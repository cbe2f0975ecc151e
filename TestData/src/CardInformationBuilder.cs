/*
 * Builds a default CardInformation for tests with fixed personal and insurance values, a new Guid
 * and an expiry date computed from the current day.
 */
using System;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class CardInformationBuilder : BuilderBase<CardInformation, CardInformationBuilder>
    {
        public CardInformationBuilder()
        {
            Entity = new CardInformation();
            With(c => c.FirstName = "Oscar");
            With(c => c.LastName = "der Wilde");
            With(c => c.AhvNumber = "756.1234.5678.97");
            With(c => c.BirthDate = DateTime.Parse("1970-01-01"));
            With(c => c.Gender = (int) GenderType.Male);
            // Each builder instance draws its own Guid, so cards from separate builders differ in
            // Guid.
            With(c => c.Guid = Guid.NewGuid());
            With(c => c.InsuranceBagNumber = "0001");
            With(c => c.InsuranceCardNumber = "123456789");
            // Adding 100 days and then 2 years to today keeps the expiry date in the future
            // whenever the tests run.
            With(c => c.InsuranceExpiryDate = DateTime.Today.AddDays(100).AddYears(2));
        }
    }
}
