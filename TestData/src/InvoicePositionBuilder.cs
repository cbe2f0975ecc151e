/*
 * Builds a default invoice position dated today with amount 1 and session 1. Its service comes
 * from ServiceBuilder's Drug variant and its provider from DoctorBuilder. InvoiceBuilder takes its
 * positions from this builder.
 */
using System;
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class InvoicePositionBuilder : BuilderBase<InvoicePosition, InvoicePositionBuilder>
    {
        public InvoicePositionBuilder()
        {
              Entity = new InvoicePosition();
               With(ip =>  ip.Id = 1)
                .With(ip => ip.Date = DateTime.Today)
                .With(ip => ip.ServiceProvider = new DoctorBuilder().Get())
                .With(ip => ip.Amount = decimal.One)
                .With(ip => ip.Service = new ServiceBuilder().Drug().Get())
                .With(ip => ip.Session = 1);
        }
    }
}
