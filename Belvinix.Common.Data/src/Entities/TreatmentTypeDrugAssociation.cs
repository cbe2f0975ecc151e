using Belvinix.Common.Attributes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces.Entities;
using System.ComponentModel.DataAnnotations.Schema;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// Drug - Treatment Type association
    /// </summary>
    public class TreatmentTypeDrugAssociation : Entity, ITreatmentTypeDrugAssociation
    {
        /// <summary>
        /// Associated id
        /// </summary>
        private int _id;

        /// <summary>
        /// Associated Drug service
        /// </summary>
        private Service _drug;

        /// <summary>
        /// Associated Drug id
        /// </summary>
        private int _drugId;

        /// <summary>
        /// Assigned Treatment type
        /// </summary>
        private int? _type;

        /// <summary>
        /// Gets or sets the id
        /// </summary>
        public override int Id
        {
            get { return _id; }

            set
            {
                if (_id == value) return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the associated drug service
        /// </summary>
        public Service Drug
        {
            get { return _drug; }

            set
            {
                if (_drug == value) return;
                _drug = value;
                IsChanged = true;
                // The interface-qualified name lets bindings made through
                // ITreatmentTypeDrugAssociation refresh as well.
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITreatmentTypeDrugAssociation.Drug");
                OnPropertyChanged("Drug");
            }
        }

        /// <summary>
        /// Gets or sets the Drug id
        /// </summary>
        public int DrugId
        {
            get { return _drugId; }
            set
            {
                if (_drugId == value) return;
                _drugId = value;
                IsChanged = true;
                OnPropertyChanged("DrugId");
            }
        }

        /// <summary>
        /// Gets or sets the id of the associated treatment type
        /// </summary>
        public int? Type
        {
            get { return _type; }

            set
            {
                if (_type == value) return;
                _type = value;
                IsChanged = true;
                // TreatmentType is computed from Type, so its notification is raised here too.
                OnPropertyChanged("TreatmentType");
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Gets or sets the associtated treatment type instance
        /// </summary>
        [NotMapped]
        public TreatmentType TreatmentType
        {
            // This value is not stored. It is rebuilt from Type on each read, and only Type is
            // persisted.
            get { return Enumeration.FromValue<TreatmentType>(Type); }

            set
            {
                // Casting to object forces a reference comparison, bypassing any equality operator
                // that TreatmentType defines.
                if ((object)TreatmentType == (object)value) return;
                // Setting Type already marks the entity changed and raises both notifications.
                Type = (int?)value;
                IsChanged = true;
                OnPropertyChanged("TreatmentType");
            }
        }

        #region Interface implementations

        /// <summary>
        /// Gets or sets the associated drug service
        /// </summary>
        IService ITreatmentTypeDrugAssociation.Drug
        {
            get { return Drug; }

            set
            {
                if (Drug == value) return;
                // A direct cast is used here. An IService that is not a Service throws
                // InvalidCastException, while null is accepted.
                Drug = (Service)value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.ITreatmentTypeDrugAssociation.Drug");
            }
        }

        #endregion
    }
}
