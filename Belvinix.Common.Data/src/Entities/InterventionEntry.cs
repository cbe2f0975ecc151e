/*
 * Records a named intervention on a date for a patient. Its type and side are stored as nullable
 * integers, while SideType and InterventionType are unmapped views of those numbers obtained
 * through Enumeration.FromValue. Each view's setter writes back through the underlying integer
 * property, so the integer and the view are announced together. New instances start dated today.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	public class InterventionEntry : Entity, IInterventionEntry
	{
		#region fields

		int id;

		string name;

		DateTime date;

		int ? type;

		int ? side;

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
		[StringLength(50)]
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

		public DateTime Date
		{
			get => date;
			set
			{
				if (DateTime.Equals(date, value)) return;
				date = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public int ? Type
		{
			get => type;
			set
			{
				// Nullable comparison: null equals null, and null never equals a number, so
				// switching between no value and a value always notifies.
				if (type == value) return;
				type = value;
				IsChanged = true;
				OnPropertyChanged(nameof(InterventionType));
				OnPropertyChanged();
			}
		}

		public int ? Side
		{
			get => side;
			set
			{
				if (side == value) return;
				side = value;
				IsChanged = true;
				OnPropertyChanged(nameof(SideType));
				OnPropertyChanged();
			}
		}
		[NotMapped]
		public SideType SideType
		{
			get => Enumeration.FromValue<SideType>(Side);
			set
			{
				// Assigning Side raises SideType and Side from Side's setter, and this setter then
				// raises SideType once more.
				if (SideType == value) return;
				Side = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[NotMapped]
		public InterventionType InterventionType
		{
			get => Enumeration.FromValue<InterventionType>(Type);
			set
			{
				if (InterventionType == value) return;
				Type = value;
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
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInterventionEntry.Patient");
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
		[NotMapped]
		IPatient IInterventionEntry.Patient
		{
			get => Patient;
			set
			{
				if (Patient == value) return;
				// A direct cast, so an IPatient of another type throws InvalidCastException
				// instead of becoming null; a null value passes and clears the link.
				Patient = (Patient)value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInterventionEntry.Patient");
			}
		}

		public InterventionEntry()
		{
			// Goes through the setter, so a new entry already has IsChanged set, because today
			// differs from the default DateTime.
			Date = DateTime.Today;
		}
	}
}
