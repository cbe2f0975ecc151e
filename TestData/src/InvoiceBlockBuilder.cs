/*
 * Builds an invoice block named "Lorem Block" with three positions. The positions come from
 * InvoiceBlockPositionBuilder's Get(3) and are materialized with ToList.
 */
namespace TestData.Builders
{
    using System.Linq;
    using Belvinix.Common.Data.Entities;

    public class InvoiceBlockBuilder : BuilderBase<InvoiceBlock, InvoiceBlockBuilder>
    {
        public InvoiceBlockBuilder() 
        {

            Entity = new InvoiceBlock()
            {
                Name = "Lorem Block",
                InvoiceBlockPositions = new InvoiceBlockPositionBuilder().Get(3).ToList()
            };

           
        }
    }
}
