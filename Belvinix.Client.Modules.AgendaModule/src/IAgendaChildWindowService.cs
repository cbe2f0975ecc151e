/*
 * Declares the asynchronous entry points the agenda uses to open its child windows: creating and
 * editing appointments, showing reminder details, editing an operation, and asking for a start and
 * end time.
 */
using System;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AgendaModule.Tools;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.Client.Modules.AgendaModule
{
   public interface IAgendaChildWindowService
   {
      Task NewAppointment( int staffId, DateTime date, TimeSpan startTime );

      Task OpenAppointmentReminderDetail( FormModeType mode, int? id );

      Task EditAppointment( int id );

      Task<StartAndEndTime> GetTimeSpan();

      Task EditOperation( IOperation operation, IPatientRepository patientRepository, IAgendaRepository agendaRepository, int interval );
   }
}
