/*
 * Creates agenda entities for surgery planning. One method lays out an operation day from a
 * planning schema and fills it with empty time slots; the other books a patient into a day for a
 * given time range. Both return new objects with their navigation properties and foreign-key Ids
 * taken from the arguments.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;
using System;
using System.Collections.ObjectModel;

namespace Belvinix.Common.Data.BusinessEngines
{
    public class AgendaBusinessEngine : IAgendaBusinessEngine
    {
        public IOperationDay CreateOperationDayOnDate(DateTime date, IOperationPlanningSchema schema, IDoctor surgeon)
        {
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));
            if (surgeon == null)
                throw new ArgumentNullException(nameof(surgeon));
            var day = new OperationDay
            {
                Date = date,
                StartTime = schema.StartTime,
                EndTime = schema.EndTime,
                Interval = schema.Interval,
                Surgeon = (Doctor) surgeon,
                SurgeonId = surgeon.Id,
                Title = schema.Title,
                Operations = new ObservableCollection<Operation>()
            };
            // Slots are cut from StartTime in steps of Interval minutes while a slot's start is
            // before EndTime, and a zero or negative Interval yields no slots instead of an
            // endless loop. For example, 08:00 to 09:00 with Interval 20 gives slots at 08:00,
            // 08:20 and 08:40; with Interval 25 the last slot runs 08:50 to 09:15, past EndTime.
            for (var time = schema.StartTime; schema.Interval > 0 && time < schema.EndTime; time = time.Add(TimeSpan.FromMinutes(schema.Interval)))
            {
                // Slots carry no patient and set only the OperationDay navigation, not
                // OperationDayId.
                var op = new Operation
                {
                    OperationDay = day,
                    Start = time,
                    Stop = time.Add(TimeSpan.FromMinutes(schema.Interval))
                };
                day.Operations.Add(op);
            }
            return day;
        }

        public IOperation CreatePatientOperation(IOperationDay day, IPatient patient, TimeSpan start, TimeSpan end)
        {
            if (day == null)
                throw new ArgumentNullException(nameof(day));
            if (patient == null)
                throw new ArgumentNullException(nameof(patient));
            // Equal times are rejected too, so a booked operation always spans a positive
            // duration.
            if (start >= end)
                throw new InvalidOperationException("Given start date is later or equal than the end date.");

            return new Operation
            {
                OperationDay = (OperationDay)day,
                OperationDayId = day.Id,
                Patient = (Patient)patient,
                PatientId = patient.Id,
                Start = start,
                Stop = end
            };
        }
    }
}
