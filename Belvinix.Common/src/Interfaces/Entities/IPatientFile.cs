/*
 * Describes a file attached to a patient: file name, date, comment, an editable flag, and a
 * required patient and category, each held as navigation plus id.
 */
using System;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IPatientFile : IEntity, INotifyPropertyChanged
  {
    string Comment { get; set; }
    DateTime Date { get; set; }
    string FileName { get; set; }

    IPatient Patient { get; set; }
    int PatientId { get; set; }

    IFileCategory Category { get; set; }
    int CategoryId { get; set; }

    bool IsEditable { get; set; }
  }
}
