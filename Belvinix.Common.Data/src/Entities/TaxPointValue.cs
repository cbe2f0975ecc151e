/*
 * Holds one tax point value for an optional canton and billing law over a validity range. Both
 * ints are also exposed as enumeration objects through Enumeration.FromValue. Setters skip equal
 * values; otherwise they store the value, set IsChanged and notify.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class TaxPointValue : Entity, ITaxPointValue, IEntity, System.ComponentModel.INotifyPropertyChanged
    {
        #region props
        public override int Id { get => _id; set { if(_id == value) {return;} _id = value; IsChanged = true; OnPropertyChanged("Id"); } }
        public int? Canton
        {
            get => _canton;
            set
            {
                if (System.Nullable.Equals(_canton, value))
                {
                    return;
                }

                _canton = value;
                IsChanged = true;
                // The derived CantonType is notified first, because it is computed from Canton on
                // each read and has no setter of its own to raise it.
                OnPropertyChanged("CantonType");
                OnPropertyChanged("Canton");
            }
        }
        public int? BillingLaw
        {
            get => _billingLaw;
            set
            {
                if (System.Nullable.Equals(_billingLaw, value))
                {
                    return;
                }

                _billingLaw = value;
                IsChanged = true;
                OnPropertyChanged("BillingLawType");
                OnPropertyChanged("BillingLaw");
            }
        }
        /// <summary>
        /// ValidFrom and ValidTo are stored independently; nothing here keeps ValidFrom before
        /// ValidTo.
        /// </summary>
        public System.DateTime ValidFrom { get => _validFrom; set { if(System.DateTime.Equals(_validFrom, value)) {return;} _validFrom = value; IsChanged = true; OnPropertyChanged("ValidFrom"); } }
        public System.DateTime ValidTo { get => _validTo; set { if(System.DateTime.Equals(_validTo, value)) {return;} _validTo = value; IsChanged = true; OnPropertyChanged("ValidTo"); } }
        /// <summary>
        /// decimal.Equals compares numerically. So setting 1.00 when 1.0 is stored returns early,
        /// and the old scale of one decimal place is kept.
        /// </summary>
        public decimal Value { get => _value; set { if(decimal.Equals(_value, value)) {return;} _value = value; IsChanged = true; OnPropertyChanged("Value"); } }
        /// <summary>
        /// Computed again on every read rather than cached, so it always follows the current
        /// Canton.
        /// </summary>
        public CantonType CantonType => Enumeration.FromValue<CantonType>(Canton);
        public BillingLawType BillingLawType => Enumeration.FromValue<BillingLawType>(BillingLaw);

        private int _id;
        private int? _canton;
        private int? _billingLaw;
        private System.DateTime _validFrom;
        private System.DateTime _validTo;
        private decimal _value;
        #endregion
    }
}
