/*
 * Lists the service kinds. Each carries an Order that is separate from its value: Tarmed 0, Drug
 * 10, Consumable 20, Custom 30, Unknown 999. Sorting by Order therefore puts Consumable before
 * Custom even though Consumable's value is larger.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class ServiceType : Enumeration
    {
        public static ServiceType Unknown = new ServiceType(null, "Unknown", 999);
        public static ServiceType Tarmed = new ServiceType(0, "TARMED", 0);
        public static ServiceType Drug = new ServiceType(1, "Drug", 10);
        public static ServiceType Custom = new ServiceType(2, "Custom", 30);
        public static ServiceType Consumable = new ServiceType(3, "Consumable", 20);

        private int _order;

        public ServiceType() { }

        private ServiceType(Int32? value, string displayName, int order) : base(value,
            displayName)
        {
            Order = order;
        }

        public int Order
        {
            get { return _order; }
            // The setter returns early when the order is unchanged, so PropertyChanged fires only
            // on a real change. Because the setter is public, it can also change the order of a
            // shared static member.
            set
            {
                if (_order == value)
                    return;
                _order = value;
                OnPropertyChanged(nameof(Order));
            }
        }
    }
}
