/*
 * Stores one named allergy linked to a patient both by navigation reference and by PatientId, with
 * the same skip-if-equal, flag and notify setters as the other entities. The explicit
 * IAllergy.Patient member lets interface callers set the patient while the class exposes the
 * concrete Patient type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	public class Allergy : Entity, IAllergy
	{
		#region fields

		int id;

		string name;

		Patient patient;

		int patientId;
		#endregion

		public override int Id
		{
			get => id;
			set
			{
				if (id == value) return;
				id = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[StringLength(200)]
		[Required]
		public string Name
		{
			get => name;
			set
			{
				if (string.Equals(name, value, StringComparison.Ordinal)) return;
				name = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public Patient Patient
		{
			get => patient;
			set
			{
				if (patient == value) return;
				patient = value;
				IsChanged = true;
				// Also raises the interface-qualified name so listeners bound through IAllergy see
				// the change.
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAllergy.Patient");
				OnPropertyChanged();
			}
		}

		public int PatientId
		{
			get => patientId;
			set
			{
				if (patientId == value) return;
				patientId = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		IPatient IAllergy.Patient
		{
			get => Patient;
			set
			{
				if (Patient == value) return;
				// as yields null for an IPatient that is not a Patient, so such a value clears the
				// link; PatientId is left as it was.
				Patient = value as Patient;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IAllergy.Patient");
			}
		}
	}
}
