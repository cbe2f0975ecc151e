/*
 * Builds PatientInsurance test entities around a default KVG policy. An Insurance can be attached
 * either freshly built by InsuranceBuilder or taken from a supplied list. The per-law methods Kvg,
 * Uvg, Ivg, Mvg and Vvg all go through WithInsurance, so each call assigns the Insurance property
 * anew.
 */
using System;
using System.Linq;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;
using System.Collections.Generic;
// ReSharper disable once InconsistentNaming
namespace TestData.Builders
{
    public class PatientInsuranceBuilder : BuilderBase<PatientInsurance, PatientInsuranceBuilder>
    {
        /// <summary>
        /// The default is valid from 2000-01-01 until one month after today, so it counts as
        /// current on any run date. No Insurance is attached until WithInsurance or a per-law
        /// method is called.
        /// </summary>
        public PatientInsuranceBuilder()
        {
            Entity = new PatientInsurance();

            With(pi => pi.Id = 1)
                .With(pi => pi.InsuranceNumber = "123456")
                .With(pi => pi.Type = (int?)InsuranceType.Kvg)
                .With(pi => pi.ValidFrom = new DateTime(2000, 1, 1))
                .With(pi => pi.ValidTo = DateTime.Today.AddMonths(1));
        }

        /// <summary>
        /// With no argument, a default entity from a new InsuranceBuilder is attached; otherwise
        /// the given instance is used as is.
        /// </summary>
        public PatientInsuranceBuilder WithInsurance(Insurance i = null)
        {
            if (i == null)
                return With(x => x.Insurance = new InsuranceBuilder().Get());

            return With(x => x.Insurance = i);
        }

        /// <summary>
        /// Moves ValidTo to 2015-01-01 while ValidFrom stays 2000-01-01, so the period ends before
        /// today. The result of With is discarded and the builder itself is returned.
        /// </summary>
        public PatientInsuranceBuilder WithExpired()
        {
            With(insurance => insurance.ValidTo = new DateTime(2015, 1, 1));

            return this;
        }

        /// <summary>
        /// With no list, a new KVG insurance is built. With a list, the first entry whose
        /// ProvidesKvg is true is taken, and LINQ First throws InvalidOperationException if the
        /// list is empty or nothing matches.
        /// </summary>
        public PatientInsuranceBuilder Kvg(List<Insurance> ins = null)
        {
            if (ins == null)
                return WithInsurance(new InsuranceBuilder().WithType(BillingLawType.Kvg).Get());

            return WithInsurance(ins.First(i => i.ProvidesKvg));
        }

        /// <summary>
        /// Same pattern as Kvg, using ProvidesUvg. The PatientInsurance's own Type property is not
        /// touched here and keeps whatever value it had before.
        /// </summary>
        public PatientInsuranceBuilder Uvg(List<Insurance> ins = null)
        {
            if (ins == null)
                return WithInsurance(new InsuranceBuilder().WithType(BillingLawType.Uvg).Get());

            return WithInsurance(ins.First(i => i.ProvidesUvg));
        }

        public PatientInsuranceBuilder Ivg(List<Insurance> ins = null)
        {
            if (ins == null)
                return WithInsurance(new InsuranceBuilder().WithType(BillingLawType.Ivg).Get());

            return WithInsurance(ins.First(i => i.ProvidesIvg));
        }

        public PatientInsuranceBuilder Mvg(List<Insurance> ins = null)
        {
            if (ins == null)
                return WithInsurance(new InsuranceBuilder().WithType(BillingLawType.Mvg).Get());

            return WithInsurance(ins.First(i => i.ProvidesMvg));
        }

        public PatientInsuranceBuilder Vvg(List<Insurance> ins = null)
        {
            if (ins == null)
                return WithInsurance(new InsuranceBuilder().WithType(BillingLawType.Vvg).Get());

            return WithInsurance(ins.First(i => i.ProvidesVvg));
        }
    }
}
