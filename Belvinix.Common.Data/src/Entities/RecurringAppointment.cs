/*
 * Describes an appointment series: a date range, a daily start and end time, a required comment,
 * an optional periodicity, one flag per weekday, and links to staff members and planning
 * appointments. Every setter returns early on an equal value; otherwise it stores the value, sets
 * IsChanged and notifies. Dates compare with DateTime.Equals, times with TimeSpan.Equals, strings
 * ordinally and collections by reference. No property here derives from another, and each setter
 * checks only its own value, so nothing here relates start values to end values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	public class RecurringAppointment : Entity, IRecurringAppointment
	{
		#region fields

		int id;

		DateTime startDate;

		DateTime endDate;

		TimeSpan startTime;

		TimeSpan endTime;

		string comment;

		int ? periodicity;

		bool monday;

		bool tuesday;

		bool wednesday;

		bool thursday;

		bool friday;

		bool saturday;

		bool sunday;

		/// <summary>
		/// Both collections start as null; nothing here creates them.
		/// </summary>
		ICollection<Staff> staffMembers;

		ICollection<PlanningAppointment> planningAppointments;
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

		public DateTime StartDate
		{
			get => startDate;
			set
			{
				if (DateTime.Equals(startDate, value)) return;
				startDate = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public DateTime EndDate
		{
			get => endDate;
			set
			{
				if (DateTime.Equals(endDate, value)) return;
				endDate = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public TimeSpan StartTime
		{
			get => startTime;
			set
			{
				if (TimeSpan.Equals(startTime, value)) return;
				startTime = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public TimeSpan EndTime
		{
			get => endTime;
			set
			{
				if (TimeSpan.Equals(endTime, value)) return;
				endTime = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// The attributes are fully qualified because System.ComponentModel.DataAnnotations is not
		/// imported; Comment is required and limited to 200 characters.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(200)]
		public string Comment
		{
			get => comment;
			set
			{
				if (string.Equals(comment, value, StringComparison.Ordinal)) return;
				comment = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public int ? Periodicity
		{
			get => periodicity;
			set
			{
				// null and a number never compare equal, so clearing or first setting the
				// periodicity always notifies.
				if (periodicity == value) return;
				periodicity = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Each weekday is an independent flag; all seven may be false at once, and nothing here
		/// requires at least one.
		/// </summary>
		public bool Monday
		{
			get => monday;
			set
			{
				if (monday == value) return;
				monday = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public bool Tuesday
		{
			get => tuesday;
			set
			{
				if (tuesday == value) return;
				tuesday = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public bool Wednesday
		{
			get => wednesday;
			set
			{
				if (wednesday == value) return;
				wednesday = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public bool Thursday
		{
			get => thursday;
			set
			{
				if (thursday == value) return;
				thursday = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public bool Friday
		{
			get => friday;
			set
			{
				if (friday == value) return;
				friday = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public bool Saturday
		{
			get => saturday;
			set
			{
				if (saturday == value) return;
				saturday = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public bool Sunday
		{
			get => sunday;
			set
			{
				if (sunday == value) return;
				sunday = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public virtual ICollection<Staff> StaffMembers
		{
			get => staffMembers;
			set
			{
				// Reference comparison: adding or removing items inside the same collection never
				// reaches this setter, so that neither flags a change nor notifies; only assigning
				// a different collection does.
				if (staffMembers == value) return;
				staffMembers = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public virtual ICollection<PlanningAppointment> PlanningAppointments
		{
			get => planningAppointments;
			set
			{
				if (planningAppointments == value) return;
				planningAppointments = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
	}
}
