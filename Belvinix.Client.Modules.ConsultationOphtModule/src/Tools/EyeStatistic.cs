/*
 * Holds one dated reading for one side: pressure, a maximum pressure, a target, and a VA value
 * with its text label. Each setter compares the new value with the stored one and only on a change
 * stores it and raises PropertyChanged with the property's name, so re-assigning an equal value
 * stays silent.
 */
using System;
using System.ComponentModel;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Tools
{
    public class EyeStatistic : INotifyPropertyChanged
    {
        #region Fields
        private DateTime _date;
        private decimal? _pressure;
        private decimal? _va;
        private string _VALabel;
        private ITargetPressure _pressureTarget;
        private string _side;
        private decimal? _maxPressure;
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public DateTime Date
        {
            get { return _date; }
            set
            {
                // DateTime equality compares ticks only and ignores Kind, so a value differing
                // only in Kind counts as unchanged and is not stored.
                if (DateTime.Equals(_date, value))
                    return;

                _date = value;
                OnPropertyChanged("Date");
            }
        }

        public decimal? Pressure
        {
            get { return _pressure; }
            set
            {
                // Lifted decimal equality: two nulls are equal, and 1.0 equals 1.00, so assigning
                // a value that differs only in scale keeps the old one.
                if (_pressure == value)
                    return;

                _pressure = value;
                OnPropertyChanged("Pressure");
            }
        }

        public decimal? VA
        {
            get { return _va; }
            set
            {
                if (_va == value)
                    return;

                _va = value;
                OnPropertyChanged("VA");
            }
        }

        public string VALabel
        {
            get { return _VALabel; }
            set
            {
                // Ordinal, case-sensitive comparison, so "od" and "OD" differ and notify.
                if (string.Equals(_VALabel, value))
                    return;

                _VALabel = value;
                OnPropertyChanged("VALabel");
            }
        }

        public ITargetPressure PressureTarget
        {
            get { return _pressureTarget; }
            set
            {
                // Interface types compare by reference here, so an equal but distinct target
                // object still replaces the old one and notifies.
                if (_pressureTarget == value)
                    return;

                _pressureTarget = value;
                OnPropertyChanged("PressureTarget");
            }
        }

        public string Side
        {
            get { return _side; }
            set
            {
                if (string.Equals(_side, value))
                    return;

                _side = value;
                OnPropertyChanged("Side");
            }
        }

        public decimal? MaxPressure
        {
            get { return _maxPressure; }
            set
            {
                if (_maxPressure == value)
                    return;

                _maxPressure = value;
                OnPropertyChanged("MaxPressure");
            }
        }

        /// <summary>
        /// Public and virtual, so derived classes can extend the notification.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
