/*
 * Represents one day of operations assigned to a surgeon: its date, holiday flag, title, start and
 * end times with an interval, and the Operation entities booked on it. Setters share the entity
 * pattern of an early return on equal values, then IsChanged and change notification. The Surgeon
 * and Operations setters also raise the name qualified by IOperationDay for bindings through the
 * interface. AddOperation and RemoveOperation edit the existing Operations collection in place.
 * That raises none of this class's notifications and leaves IsChanged as it was.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.Common.Data.Entities
{
    public class OperationDay : Entity, IOperationDay
    {
        private int _id;

        private DateTime _date;

        private bool _isHoliday;

        private User _surgeon;

        private int _surgeonId;

        private ICollection<Operation> _operations;

        private string _title;

        private TimeSpan _startTime;

        private TimeSpan _endTime;

        private int _interval;

        public override int Id
        {
            get { return _id; }
            set
            {
                if (_id == value) return;

                _id = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public DateTime Date
        {
            get { return _date; }
            set
            {
                if (DateTime.Equals(_date, value)) return;

                _date = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public bool IsHoliday
        {
            get { return _isHoliday; }
            set
            {
                if (_isHoliday == value) return;

                _isHoliday = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public virtual User Surgeon
        {
            get { return _surgeon; }
            set
            {
                // Reference comparison, so only a different User instance counts as a change.
                // SurgeonId is kept separately and is not updated here.
                if (_surgeon == value) return;

                _surgeon = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOperationDay.Surgeon");
                OnPropertyChanged();
            }
        }

        public int SurgeonId
        {
            get { return _surgeonId; }
            set
            {
                if (_surgeonId == value) return;

                _surgeonId = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public virtual ICollection<Operation> Operations
        {
            get { return _operations; }
            set
            {
                // Only a new collection reference counts; items added to the same collection do
                // not set IsChanged or raise this notification.
                if (_operations == value) return;

                _operations = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOperationDay.Operations");
                OnPropertyChanged();
            }
        }

        IUser IOperationDay.Surgeon
        {
            get { return Surgeon; }
            set
            {
                if (Surgeon == value) return;

                // `as` turns an IUser that is not a User into null, which clears the surgeon.
                Surgeon = value as User;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOperationDay.Surgeon");
            }
        }

        IEnumerable<IOperation> IOperationDay.Operations
        {
            // Exposes the same collection instance read-only through the interface; null if
            // Operations was never assigned.
            get { return Operations; }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;

                _title = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public TimeSpan StartTime
        {
            get { return _startTime; }
            set
            {
                if (TimeSpan.Equals(_startTime, value)) return;

                _startTime = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public TimeSpan EndTime
        {
            get { return _endTime; }
            set
            {
                if (TimeSpan.Equals(_endTime, value)) return;

                _endTime = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public int Interval
        {
            get { return _interval; }
            set
            {
                if (_interval == value) return;

                _interval = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public void AddOperation([NotNull] IOperation op)
        {
            // The cast below throws InvalidCastException when op is an IOperation that is not an
            // Operation. Operations must already be assigned, or the Add call fails with
            // NullReferenceException.
            if (op == null) throw new ArgumentNullException("op");

            Operations.Add((Operation) op);
        }

        public void RemoveOperation([NotNull] IOperation op)
        {
            if (op == null) throw new ArgumentNullException("op");

            // The bool returned by Remove is discarded, so removing an operation that is not in
            // the collection is silently ignored.
            Operations.Remove((Operation) op);
        }

        public override bool Validate(IChildWindowService childWindowService)
        {
            // Always passes; childWindowService is not used.
            return true;
        }

        public OperationDay()
        {
        }
    }
}
