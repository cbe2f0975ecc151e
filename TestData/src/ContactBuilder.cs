/*
 * Builds a default Contact for tests. It fills name, title, formal and informal salutation and
 * closing texts, and a description, and attaches an address created by a new AddressBuilder.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class ContactBuilder : BuilderBase<Contact, ContactBuilder>
    {
        public ContactBuilder()
        {
            Entity = new Contact();
            With(c => c.FirstName = "Oscar");
            With(c => c.LastName = "der Wilde");
            With(c => c.Title = "Dr. med.");
            With(c => c.SalutationInformal = "Lieber Oskar");
            With(c => c.SalutationFormal = "Sehr geehrter Herr der Wilde");
            With(c => c.ClosingFormal = "Mit freundlichem Gruss");
            With(c => c.ClosingInformal = "Liebe Grüsse");
            With(c => c.Description = "Literat");
            With(c => c.Address = new AddressBuilder().Get());
        }
    }
}
