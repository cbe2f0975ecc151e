/*
 * Builds a default Associate for tests with a fixed id, name and role. Its address comes from a
 * new AddressBuilder, and the associate is marked as legal representative.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class AssociateBuilder : BuilderBase<Associate, AssociateBuilder>
    {
        public AssociateBuilder()
        {
            Entity = new Associate();
            With(a => a.Id = 1);
            With(a => a.Address = new AddressBuilder().Get());
            With(a => a.IsLegalRepresentative = true);
            With(a => a.Name = "Patrick Moimoi");
            With(a => a.Role = "Curator");
        }
    }
}
