/*
 * Builds Service test entities. A constructor creates an empty or id-only Service, then Tarmed,
 * Drug, Consumable or Custom fills in code, tariff, obligation flag and Type. WithTexts and
 * WithPrices branch on Entity.ServiceType, so what they add depends on what the entity holds at
 * the moment they are called.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using System.Collections.Generic;
namespace TestData.Builders
{
    public class ServiceBuilder : BuilderBase<Service, ServiceBuilder>
    {
        public ServiceBuilder()
        {
            Entity = new Service();
        }
        /// <summary>
        /// Every type method below sets Id to 1, overwriting the id passed here.
        /// </summary>
        public ServiceBuilder(int id)
        {
            Entity = new Service { Id = id };
        }
        /// <summary>
        /// Erstellt ein S+P Service (TARMED)
        /// </summary>
        public ServiceBuilder Tarmed()
        {
            // A TARMED position with code 00.0010 in chapter 00.01.01. It is obligatory, and its
            // tariff code comes from ServiceTariffType.Tarmed.
            With(s => s.Id = 1)
                .With(s => s.Code = "00.0010")
                .With(s => s.StandardAmount = 1)
                .With(s => s.Tariff = ServiceTariffType.Tarmed.Code)
                .With(s => s.IsObligatory = true)
                .With(s => s.TarmedChapter = "00.01.01")
                .With(s => s.Type = (int?)ServiceType.Tarmed);

            return this;
        }

        public ServiceBuilder Drug()
        {
            // This is the only type method that sets CodeType, marking the code 123456 as a
            // Pharmacode.
            With(s => s.Id = 1)
                .With(s => s.Code = "123456")
                .With(s => s.CodeType = (int?)DrugCatalogType.Pharmacode)
                .With(s => s.IsObligatory = true)
                .With(s => s.StandardAmount = 1)
                .With(s => s.Tariff = ServiceTariffType.PharmaPlus20.Code)
                .With(s => s.Type = (int?)ServiceType.Drug);

            return this;
        }

        public ServiceBuilder Consumable()
        {
            // Consumable and Custom share the same tariff and are both non-obligatory. They differ
            // only in Code ("0020" versus "0050") and Type.
            With(s => s.Id = 1)
                .With(s => s.Code = "0020")
                .With(s => s.StandardAmount = 1)
                .With(s => s.Tariff = ServiceTariffType.RemainingUndefinedServicesMedical.Code)
                .With(s => s.IsObligatory = false)
                .With(s => s.Type = (int?)ServiceType.Consumable);

            return this;
        }

        public ServiceBuilder Custom()
        {
            With(s => s.Id = 1)
                .With(s => s.Code = "0050")
                .With(s => s.StandardAmount = 1)
                .With(s => s.Tariff = ServiceTariffType.RemainingUndefinedServicesMedical.Code)
                .With(s => s.IsObligatory = false)
                .With(s => s.Type = (int?)ServiceType.Custom);

            return this;
        }

        public ServiceBuilder WithTexts()
        {
            // Each branch sets three texts in de, fr and it with Ids 1 to 3. If ServiceType
            // matches none of the four branches, ServiceTexts is left unchanged.
            if (Entity.ServiceType == ServiceType.Tarmed)
            {
                With(s => s.ServiceTexts = new List<ServiceText> 
                { 
                    new ServiceText { Id = 1, Language = "de", Text = "Erste 5 Minuten." },
                    new ServiceText { Id = 2, Language = "fr", Text = "Premières 5 minutes." },
                    new ServiceText { Id = 3, Language = "it", Text = "Primi 5 minuti." },
                });
            }
            else if (Entity.ServiceType == ServiceType.Drug)
            {
                With(s => s.ServiceTexts = new List<ServiceText> 
                { 
                    new ServiceText { Id = 1, Language = "de", Text = "DIAMOX Gtt Opht 1mg/ml 5ml Lösung" },
                    new ServiceText { Id = 2, Language = "fr", Text = "DIAMOX Gtt Opht 1mg/ml 5ml sol" },
                    new ServiceText { Id = 3, Language = "it", Text = "DIAMOX Gtt Opht 1mg/ml 5ml sol" },
                });
            }
            else if (Entity.ServiceType == ServiceType.Consumable)
            {
                With(s => s.ServiceTexts = new List<ServiceText> 
                { 
                    new ServiceText { Id = 1, Language = "de", Text = "HANSAPLAST Occlusionspflaster" },
                    new ServiceText { Id = 2, Language = "fr", Text = "HANSAPLAST Occlusionspflaster" },
                    new ServiceText { Id = 3, Language = "it", Text = "HANSAPLAST Occlusionspflaster" },
                });
            }
            else if (Entity.ServiceType == ServiceType.Custom)
            {
                With(s => s.ServiceTexts = new List<ServiceText> 
                { 
                    new ServiceText { Id = 1, Language = "de", Text = "Milch 1l PAST" },
                    new ServiceText { Id = 2, Language = "fr", Text = "Lait 1l TSAP" },
                    new ServiceText { Id = 3, Language = "it", Text = "Latte 1l PAST" },
                });
            }

            return this;
        }

        public ServiceBuilder WithPrices()
        {
            // Only a TARMED service gets a TarmedServicePrice with tax points and weights. Every
            // other ServiceType, including one that was never set, falls to the flat-price branch.
            if (Entity.ServiceType == ServiceType.Tarmed)
            {
                With(s => s.ServicePrices = new List<ServicePrice>
                {
                    new TarmedServicePrice
                    {
                        // The medical and technical weights 0.6 and 0.4 add up to 1. The validity
                        // from 1900-01-01 to DateTime.MaxValue covers any date a test might look
                        // up.
                        TaxpointAssistant = 17,
                        TaxpointTechnical = 20,
                        WeightMedical = .6m,
                        WeightTechnical = .4m,
                        ValidFrom = System.DateTime.Parse("1900-01-01"),
                        ValidTo = System.DateTime.MaxValue
                    }
                });
            }
            else
            {
                // A single flat price of 10.05 with the same unbounded validity period.
                With(s => s.ServicePrices = new List<ServicePrice>
                {
                    new ServicePrice { Price = 10.05m, ValidFrom = System.DateTime.Parse("1900-01-01"), ValidTo = System.DateTime.MaxValue }
                });
            }

            return this;
        }
    }
}
