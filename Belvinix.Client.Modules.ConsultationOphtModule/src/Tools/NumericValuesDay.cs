/*
 * Pairs a Date with an IOphtConsultation. Both are plain settable properties with no validation.
 */
using System;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Tools
{
    public class NumericValuesDay
    {
        public DateTime Date { get; set; }

        public IOphtConsultation Consultation { get; set; }
    }
}
