/*
 * Exposes a single read-only date for a planning entry.
 */
using System;

namespace Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning
{
   public interface IDateEntry
   {
      DateTime Date { get; }
   }
}
