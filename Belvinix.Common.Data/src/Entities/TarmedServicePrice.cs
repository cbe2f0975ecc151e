/*
 * Extends ServicePrice with three decimal taxpoint values, an integer taxpoint assistant amount
 * and two decimal weights, and inherits the validity dates, price and service link. Each setter
 * uses the inherited IsChanged flag and OnPropertyChanged with the same skip-when-equal check as
 * the base. No value here is derived from another, so each change raises only its own name.
 * Because it is a ServicePrice, an instance can be passed to Service.AddPrice and stored in
 * ServicePrices.
 */
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class TarmedServicePrice : ServicePrice, ITarmedServicePrice
    {
        #region Properties

        private decimal _taxpointMedical;
        public decimal TaxpointMedical
        {
            get { return _taxpointMedical; }
            set
            {
                // Decimal equality ignores scale, so 1.5 to 1.50 raises nothing. No range check is
                // made, so negative values are stored as given.
                if (_taxpointMedical == value) return;
                _taxpointMedical = value;
                IsChanged = true;
                OnPropertyChanged(nameof(TaxpointMedical));
            }
        }

        private decimal _taxpointTechnical;
        public decimal TaxpointTechnical
        {
            get { return _taxpointTechnical; }
            set
            {
                if (_taxpointTechnical == value) return;
                _taxpointTechnical = value;
                IsChanged = true;
                OnPropertyChanged(nameof(TaxpointTechnical));
            }
        }

        private decimal _taxpointAssistant;
        public decimal TaxpointAssistant
        {
            get { return _taxpointAssistant; }
            set
            {
                if (_taxpointAssistant == value) return;
                _taxpointAssistant = value;
                IsChanged = true;
                OnPropertyChanged(nameof(TaxpointAssistant));
            }
        }

        private int _taxpointAssistantAmount;
        /// <summary>
        /// Unlike the other values here this is an int, so it holds whole numbers only.
        /// </summary>
        public int TaxpointAssistantAmount
        {
            get { return _taxpointAssistantAmount; }
            set
            {
                if (_taxpointAssistantAmount == value) return;
                _taxpointAssistantAmount = value;
                IsChanged = true;
                OnPropertyChanged(nameof(TaxpointAssistantAmount));
            }
        }

        private decimal _weightMedical;
        /// <summary>
        /// Like the taxpoints, the weights are stored as given with no range check, and they do not
        /// change Price or any other value.
        /// </summary>
        public decimal WeightMedical
        {
            get { return _weightMedical; }
            set
            {
                if (_weightMedical == value) return;
                _weightMedical = value;
                IsChanged = true;
                OnPropertyChanged(nameof(WeightMedical));
            }
        }

        private decimal _weightTechnical;
        public decimal WeightTechnical
        {
            get { return _weightTechnical; }
            set
            {
                if (_weightTechnical == value) return;
                _weightTechnical = value;
                IsChanged = true;
                OnPropertyChanged(nameof(WeightTechnical));
            }
        }
        #endregion
    }
}
