/*
 * Exposes only a read-only date for an appointment display.
 */
using System;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.AgendaModule.Tools.Models
{
   public interface IAppointmentDisplay
   {
      DateTime Date { get; }
   }
}
