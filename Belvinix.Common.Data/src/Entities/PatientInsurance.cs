using System;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// Links a patient to an insurer over a validity period; the patient and the insurer are linked
	/// both by the navigation property and by their id, and neither setter updates the other.
	/// </summary>
	public class PatientInsurance : Entity, IPatientInsurance
	{
		#region fields

		int id;

		string insuranceNumber;

		int? type;

		Patient patient;

		int patientId;

		Insurance insurance;

		int insuranceId;

		DateTime validFrom;

		DateTime? validTo;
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

		public string InsuranceNumber
		{
			get => insuranceNumber;
			set
			{
				if (string.Equals(insuranceNumber, value, StringComparison.Ordinal)) return;
				insuranceNumber = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The stored InsuranceType value; TypeInstance is read from it.
		/// </summary>
		public int? Type
		{
			get => type;
			set
			{
				if (type == value) return;
				type = value;
				IsChanged = true;
				OnPropertyChanged("TypeInstance");
				OnPropertyChanged();
			}
		}

		public InsuranceType TypeInstance => Enumeration.FromValue<InsuranceType>(Type);

		public Patient Patient
		{
			get => patient;
			set
			{
				if (patient == value) return;
				patient = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientInsurance.Patient");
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

		public Insurance Insurance
		{
			get => insurance;
			set
			{
				if (insurance == value) return;
				insurance = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientInsurance.Insurance");
				OnPropertyChanged();
			}
		}

		public int InsuranceId
		{
			get => insuranceId;
			set
			{
				if (insuranceId == value) return;
				insuranceId = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public DateTime ValidFrom
		{
			get => validFrom;
			set
			{
				if (validFrom == value) return;
				validFrom = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Null leaves the cover open-ended.
		/// </summary>
		public DateTime? ValidTo
		{
			get => validTo;
			set
			{
				if (validTo == value) return;
				validTo = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		IPatient IPatientInsurance.Patient
		{
			get => Patient;
			set
			{
				if (Patient == value) return;
				// Another IPatient type becomes null through the "as" cast rather than throwing.
				Patient = value as Patient;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientInsurance.Patient");
			}
		}

		IInsurance IPatientInsurance.Insurance
		{
			get => Insurance;
			set
			{
				if (Insurance == value) return;
				Insurance = value as Insurance;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatientInsurance.Insurance");
			}
		}
	}
}
