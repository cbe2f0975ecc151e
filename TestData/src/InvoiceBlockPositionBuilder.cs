/*
 * Builds one invoice block position with amount 1.0, session 1, no side, sort index 0, and a
 * default service.
 */
namespace TestData.Builders
{
    using Belvinix.Common.Data.Entities;
    using Belvinix.Common.Enumerations;

    public class InvoiceBlockPositionBuilder : BuilderBase<InvoiceBlockPosition, InvoiceBlockPositionBuilder>
    {
        public InvoiceBlockPositionBuilder() 
        {
            Entity = new InvoiceBlockPosition()
            {
                Amount = 1.0M,
                Service = new ServiceBuilder().Get(),
                Session = 1,
                Side = SideType.None,
                SortIndex = 0
            };
        }

        /// <summary>
        /// Swaps in a Tarmed service and sets ServiceId to 1 through two With calls. The second
        /// call's return value keeps the chain going.
        /// </summary>
        public InvoiceBlockPositionBuilder WithService()
        {
            With(x => { x.Service = new ServiceBuilder().Tarmed().Get(); } );
            return With(x => { x.ServiceId = 1; });
        }
    }
}
