/*
 * Holds a per-weekday planning entry for one doctor: an optional weekday code, start and end
 * times, an interval and a title. Stored properties follow the entity setter pattern: an early
 * return on equal values, then IsChanged and a change notification. WeekDayType is a computed view
 * of WeekDay that is neither mapped to a column nor serialized, and the WeekDay setter keeps it
 * current. The explicit IOperationPlanningSchema.Doctor member forwards to the public Doctor
 * property.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using JetBrains.Annotations;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;
using Belvinix.Common.Interfaces.Services;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    public class OperationPlanningSchema : Entity, IOperationPlanningSchema
    {
        private int _id;

        private int? _weekDay;

        private TimeSpan _startTime;

        private TimeSpan _endTime;

        private int _interval;

        private string _title;

        private Doctor _doctor;

        private int _doctorId;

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

        public int? WeekDay
        {
            get { return _weekDay; }
            set
            {
                // Two nulls compare equal, but null and 0 differ, so clearing a weekday from 0 to
                // null counts as a change.
                if (Nullable.Equals(_weekDay, value)) return;

                _weekDay = value;
                IsChanged = true;
                // WeekDayType has no field of its own, so it is announced whenever its source
                // changes.
                OnPropertyChanged("WeekDayType");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NotMapped keeps Entity Framework from creating a column, and JsonIgnore keeps Json.NET
        /// from writing it. The value is recomputed from WeekDay on each read.
        /// </summary>
        [NotMapped, JsonIgnore]
        public DayOfWeekType WeekDayType
        {
            get { return Enumeration.FromValue<DayOfWeekType>(WeekDay); }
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

        public Doctor Doctor
        {
            get { return _doctor; }
            set
            {
                // Reference comparison on the navigation object. DoctorId is a separate field and
                // is not changed here.
                if (_doctor == value) return;

                _doctor = value;
                IsChanged = true;
                // The interface-qualified name lets bindings through
                // IOperationPlanningSchema.Doctor refresh as well.
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.AgendaModule.IOperationPlanningSchema.Doctor");
                OnPropertyChanged();
            }
        }

        public int DoctorId
        {
            get { return _doctorId; }
            set
            {
                if (_doctorId == value) return;

                _doctorId = value;
                IsChanged = true;
                OnPropertyChanged();
            }
        }

        public override bool Validate(IChildWindowService childWindowService)
        {
            // Always passes; childWindowService is not used.
            return true;
        }

        #region Explicit Interface Properties

        /// <summary>
        /// Hidden from Json.NET so the doctor is not written a second time under the interface
        /// member.
        /// </summary>
        [JsonIgnore]
        IDoctor IOperationPlanningSchema.Doctor
        {
            get { return Doctor; }
            set
            {
                if (Doctor == value) return;

                // A direct cast, unlike the `as` used elsewhere: a non-Doctor IDoctor throws
                // InvalidCastException, while null passes and clears the doctor.
                Doctor = (Doctor) value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.AgendaModule.IOperationPlanningSchema.Doctor");
            }
        }

        #endregion
    }
}
