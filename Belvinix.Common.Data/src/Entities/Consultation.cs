/*
 * Abstract base for a dated consultation record holding four free-text notes of up to 4000
 * characters each, a patient and a doctor (each as reference plus id), and a row version. Setters
 * follow the same early-return, flag and notify pattern. They also raise derived names: Date and
 * Doctor raise Summary, and Created raises IsLocked. IsLocked and Summary are computed on every
 * read from Created, Date and Doctor. The explicit IConsultation members convert interface values
 * to the concrete Patient and Doctor types.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
	public abstract class Consultation : Entity, IConsultation
	{
		#region fields

		int id;

		DateTime date;

		DateTime created;

		string subjective;

		string objective;

		string assessment;

		string procedure;

		byte [] rowVersion;

		Patient patient;

		int patientId;

		Doctor doctor;

		int doctorId;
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

		public DateTime Date
		{
			get => date;
			set
			{
				// DateTime.Equals compares ticks only, so values with equal ticks but a different
				// Kind count as equal and are skipped.
				if (DateTime.Equals(date, value)) return;
				date = value;
				IsChanged = true;
				OnPropertyChanged(nameof(Summary));
				OnPropertyChanged();
			}
		}

		public DateTime Created
		{
			get => created;
			set
			{
				if (DateTime.Equals(created, value)) return;
				created = value;
				IsChanged = true;
				OnPropertyChanged(nameof(IsLocked));
				OnPropertyChanged();
			}
		}
		[StringLength(4000)]
		public string Subjective
		{
			get => subjective;
			set
			{
				if (string.Equals(subjective, value, StringComparison.Ordinal)) return;
				subjective = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[StringLength(4000)]
		public string Objective
		{
			get => objective;
			set
			{
				if (string.Equals(objective, value, StringComparison.Ordinal)) return;
				objective = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[StringLength(4000)]
		public string Assessment
		{
			get => assessment;
			set
			{
				if (string.Equals(assessment, value, StringComparison.Ordinal)) return;
				assessment = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[StringLength(4000)]
		public string Procedure
		{
			get => procedure;
			set
			{
				if (string.Equals(procedure, value, StringComparison.Ordinal)) return;
				procedure = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// Timestamp marks this as the Entity Framework concurrency token. The setter has no
		/// equality check, so every assignment flags a change and notifies.
		/// </summary>
		[Timestamp]
		public byte [] RowVersion
		{
			get => rowVersion;
			set
			{
				rowVersion = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public virtual Patient Patient
		{
			get => patient;
			set
			{
				if (patient == value) return;
				patient = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IConsultation.Patient");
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

		public virtual Doctor Doctor
		{
			get => doctor;
			set
			{
				if (doctor == value) return;
				doctor = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IConsultation.Doctor");
				OnPropertyChanged(nameof(Summary));
				OnPropertyChanged();
			}
		}

		public int DoctorId
		{
			get => doctorId;
			set
			{
				if (doctorId == value) return;
				doctorId = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// A plain auto-property: setting it neither flags a change nor notifies, and it is neither
		/// stored nor serialized to JSON.
		/// </summary>
		[JsonIgnore]
		[NotMapped]
		public string Title { get; set; }

		IPatient IConsultation.Patient
		{
			get => Patient;
			set
			{
				if (Patient == value) return;
				// as turns an IPatient that is not a Patient into null, which clears the link.
				Patient = value as Patient;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IConsultation.Patient");
			}
		}

		/// <summary>
		/// True once Created lies at least 7 days from the current local time in either direction,
		/// e.g. created 8 days ago gives 8 &gt;= 7. It depends on DateTime.Now, so it changes as
		/// time passes without any notification; only setting Created raises it.
		/// </summary>
		public bool IsLocked => Math.Abs((Created - DateTime.Now).TotalDays) >= 7;

		IDoctor IConsultation.Doctor
		{
			get => Doctor;
			set
			{
				if (Doctor == value) return;
				Doctor = value as Doctor;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IConsultation.Doctor");
			}
		}

		public string Summary
		{
			get
			{
				// With a doctor whose username is "drx", returns "drx - " followed by the short
				// date in the current culture; without a doctor, only the date. The time part of
				// Date is dropped either way.
				if (Doctor != null)
					return Doctor.Username + " - " + Date.Date.ToShortDateString();
				return Date.Date.ToShortDateString();
			}
		}
	}
}
