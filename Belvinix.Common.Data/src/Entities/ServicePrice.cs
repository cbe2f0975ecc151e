/*
 * Holds one dated price for a Service: a validity start and end, a nullable price, and the owning
 * service as both object and key. Setters follow the base Entity change pattern of skip when
 * equal, store, set IsChanged, then notify. Nothing here relates ValidFrom to ValidTo, so an end
 * before the start is accepted. TarmedServicePrice derives from this class and adds its own fields
 * under the same pattern.
 */
using System;
using Belvinix.Common.Interfaces;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class ServicePrice : Entity, IServicePrice
    {
          #region Properties

        private int _id;
        public override int Id
        {
            get { return _id; }
            set
            {
                if (_id == value) return;
                _id = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Id));
            }
        }

        private DateTime _validFrom;
        public DateTime ValidFrom
        {
            get { return _validFrom; }
            set
            {
                // DateTime equality compares ticks only, so changing just the Kind of an otherwise
                // equal value is not seen as a change.
                if (_validFrom == value) return;
                _validFrom = value;
                IsChanged = true;
                OnPropertyChanged(nameof(ValidFrom));
            }
        }

        private DateTime _validTo;
        public DateTime ValidTo
        {
            get { return _validTo; }

            set
            {
                if (_validTo == value) return;
                _validTo = value;
                IsChanged = true;
                OnPropertyChanged(nameof(ValidTo));
            }
        }

        private decimal? _price;
        public decimal? Price
        {
            get { return _price; }
            set
            {
                // For this nullable decimal, null to 0 counts as a change. By contrast, 5.0 to
                // 5.00 does not, because decimal equality ignores scale.
                if (_price == value) return;
                _price = value;
                IsChanged = true;
                OnPropertyChanged(nameof(Price));
            }
        }

        private Service _service;
        public Service Service
        {
            get { return _service; }
            set
            {
                // Assigning Service leaves ServiceId as it was, and it does not add this price to
                // the service's ServicePrices.
                if (ReferenceEquals(_service, value)) return;
                _service = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IServicePrice.Service");
                OnPropertyChanged(nameof(Service));
            }
        }

        private int _serviceId;
        public int ServiceId
        {
            get { return _serviceId; }
            set
            {
                if (_serviceId == value) return;
                _serviceId = value;
                IsChanged = true;
                OnPropertyChanged(nameof(ServiceId));
            }
        }

        /// <summary>
        /// The `as` cast keeps only Service instances and stores null for any other IService. The
        /// qualified name is raised again after the class setter has already raised it.
        /// </summary>
        IService IServicePrice.Service
        {
            get { return Service; }
            set
            {
                if (ReferenceEquals(Service, value)) return;
                Service = value as Service;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IServicePrice.Service");
            }
        }
        #endregion
    }
}
