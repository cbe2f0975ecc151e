/*
 * Builds an invoice favourite with reference "00.0020", a Tarmed service with texts, and a default
 * doctor as staff. ServiceId and StaffId are both set to 1.
 */
namespace TestData.Builders
{
    using Belvinix.Common.Data.Entities;

    public class InvoiceFavouriteBuilder : BuilderBase<InvoiceFavourite, InvoiceFavouriteBuilder>
    {
        public InvoiceFavouriteBuilder()
        {
            Entity = new InvoiceFavourite
            {
                Reference = "00.0020",
                Service = new ServiceBuilder().Tarmed().WithTexts().Get(),
                ServiceId = 1,
                Side = 0,
                Staff = new DoctorBuilder().Get(),
                StaffId = 1 
            };
        }
    }
}
