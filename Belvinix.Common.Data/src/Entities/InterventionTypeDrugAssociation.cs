/*
 * Holds one link between a drug, kept as a Service with its DrugId key, and an optional
 * intervention type stored as a nullable int. Every setter stores a value only when it differs,
 * then sets IsChanged and raises change notifications. The unmapped InterventionType converts to
 * and from the stored Type, and the explicit IService view casts back to Service.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class InterventionTypeDrugAssociation : Entity, IInterventionTypeDrugAssociation
    {
        private int _id;
        private Service _drug;
        private int _drugId;
        private int? _type;

        public override int Id
        {
            get
            { return _id; }
            set
            { if (_id != value) { _id = value; IsChanged = true; OnPropertyChanged("Id"); } }
        }

        public Service Drug
        {
            get
            { return _drug; }
            set
            { if (_drug != value) { _drug = value; IsChanged = true; OnPropertyChanged("Drug"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInterventionTypeDrugAssociation.Drug"); } }
        }

        public int DrugId
        {
            get
            { return _drugId; }
            set
            { if (_drugId != value) { _drugId = value; IsChanged = true; OnPropertyChanged("DrugId"); } }
        }

        public int? Type
        {
            get
            { return _type; }
            set
            {
                if (_type != value) { _type = value; IsChanged = true; OnPropertyChanged("Type"); OnPropertyChanged("InterventionType"); }
            }
        }

        /// <summary>
        /// Computed from Type on each read and not a column; writing it goes through the Type
        /// setter, which already raises both "Type" and "InterventionType" before this setter
        /// raises the latter again.
        /// </summary>
        [NotMapped]
        public InterventionType InterventionType
        {
            get
            {
                return Enumeration.FromValue<InterventionType>(Type);
            }
            set
            {
                if (InterventionType != value)
                {
                    // Assigning an InterventionType to the int? Type relies on a conversion
                    // between the two, so the stored number is what FromValue reads back.
                    Type = value; IsChanged = true; OnPropertyChanged("InterventionType");
                }
            }
        }

        IService IInterventionTypeDrugAssociation.Drug
        {
            get { return Drug; }
            set
            {
                if (Drug != value)
                {
                    // The cast throws InvalidCastException for any IService that is not a Service;
                    // a null passes and clears Drug.
                    Drug = (Service)value; IsChanged = true;
                    OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInterventionTypeDrugAssociation.Drug");
                }
            }
        }
    }
}
