using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// Links a doctor to a dignity section that the doctor holds; each is linked both by the
	/// navigation property and by its id, and neither setter updates the other.
	/// </summary>
	public class DoctorDignitySectionEntry : Entity, IDoctorDignitySectionEntry
	{
		#region fields

		int id;

		Doctor doctor;

		int doctorId;

		DignitySection dignitySection;

		int dignitySectionId;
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

		public Doctor Doctor
		{
			get => doctor;
			set
			{
				if (doctor == value) return;
				doctor = value;
				IsChanged = true;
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

		public DignitySection DignitySection
		{
			get => dignitySection;
			set
			{
				if (dignitySection == value) return;
				dignitySection = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public int DignitySectionId
		{
			get => dignitySectionId;
			set
			{
				if (dignitySectionId == value) return;
				dignitySectionId = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
	}
}
