/*
 * Holds a person's name, optional gender, birth date, AHV number and insurance card details under
 * a Guid.
 */
using Belvinix.Common.Interfaces.ComplexTypes;
using System;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class CardInformation : ICardInformation
    {
        public Guid Guid { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int? Gender { get; set; }
        public DateTime BirthDate { get; set; }
        public string AhvNumber { get; set; }
        public string InsuranceBagNumber { get; set; }
        public string InsuranceCardNumber { get; set; }
        public DateTime InsuranceExpiryDate { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy; all fields are strings or value types, so the copy
        /// shares nothing that can be changed.
        /// </summary>
        public CardInformation Copy()
        {
            return (CardInformation)this.MemberwiseClone();
        }
    }
}
