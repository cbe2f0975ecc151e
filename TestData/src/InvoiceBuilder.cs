/*
 * Builds test invoices. The constructor fills a complete default invoice with positions, a biller
 * and one open status. Open, Sent and Reminded then choose the status history. Sent and Reminded
 * each assign a whole new States list, so whichever is applied last decides the history. Every
 * status refers back to the Entity created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class InvoiceBuilder : BuilderBase<Invoice, InvoiceBuilder>
    {
        public InvoiceBuilder()
        {
            // Entity is created before the With calls because the status lambdas read Entity as
            // each status's Invoice, so the statuses point to this invoice.
            Entity = new Invoice();

            With(i => i.Id = 1)
                .With(i => i.BillingLaw = (int)BillingLawType.Kvg)
                .With(i => i.BillingMode = (int)BillingModeType.TiersGarant)
                .With(i => i.Created = DateTime.Today.AddDays(-1))
                .With(i => i.Length = 10)
                .With(i => i.TreatmentReasonType = (int)TreatmentReasonType.Disease)
                .With(i => i.InvoicePositions = new InvoicePositionBuilder().Get(5).ToList())
                .With(i => i.Biller = new DoctorBuilder().Get())
                .With(i => i.States = new List<InvoiceStatus> { new InvoiceStatusOpen { Id = 1, Date = DateTime.Today.AddDays(-1), Invoice = Entity }});
        }

        /// <summary>
        /// Keeps the constructor's single open status, dated yesterday.
        /// </summary>
        public InvoiceBuilder Open()
        {
            
            return this;
        }

        public InvoiceBuilder Sent()
        {
            With(i => i.States = new List<InvoiceStatus>
            {
                new InvoiceStatusOpen {Id = 1, Date = DateTime.Today.AddDays(-100), Invoice = Entity},
                new InvoiceStatusSent { Id = 2, Date = DateTime.Today.AddDays(-99), Invoice = Entity, Amount = 100, BillingMode = (int)BillingModeType.TiersGarant, BillingLaw = (int)BillingLawType.Kvg, Insurance = new InsuranceBuilder().Get()},
            });
            return this;
            
        }

        public InvoiceBuilder Reminded()
        {
            // Builds a dated sequence: opened ten days ago, sent nine days ago, then reminded
            // yesterday at reminder level 1.
            With(i => i.States = new List<InvoiceStatus>
            {
                new InvoiceStatusOpen {Id = 1, Date = DateTime.Today.AddDays(-10), Invoice = Entity},
                new InvoiceStatusSent { Id = 2, Date = DateTime.Today.AddDays(-9), Invoice = Entity, Amount = 100, BillingMode = (int)BillingModeType.TiersGarant, BillingLaw = (int)BillingLawType.Kvg, Insurance = new InsuranceBuilder().Get()},
                new InvoiceStatusReminded{ Id = 3, Date = DateTime.Today.AddDays(-1), Invoice = Entity, ReminderLevel = 1}
            });
            return this;
        }
    }
}
