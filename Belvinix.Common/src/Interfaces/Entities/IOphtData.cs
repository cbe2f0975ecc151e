/*
 * Marks a record for import, carrying a GUID, the import timestamp and a flag whether to import
 * it.
 */
using System;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtData
  {
    Guid Guid { get; set; }
    DateTime ImportTimestamp { get; set; }
    bool DoImport { get; set; }
  }
}
