using System;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// A diagnosis of a catalogue (Type holds a DiagnosisType value, Chapter a TiChapterType value)
	/// that an invoice can carry through a DiagnosisEntry.
	/// </summary>
	public class Diagnosis : Entity, IDiagnosis
	{
		#region fields

		int id;

		int? type;

		int? chapter;

		string code;

		string text;

		bool isSelected;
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

		public int? Type
		{
			get => type;
			set
			{
				if (type == value) return;
				type = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public int? Chapter
		{
			get => chapter;
			set
			{
				if (chapter == value) return;
				chapter = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public string Code
		{
			get => code;
			set
			{
				if (string.Equals(code, value, StringComparison.Ordinal)) return;
				code = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public string Text
		{
			get => text;
			set
			{
				if (string.Equals(text, value, StringComparison.Ordinal)) return;
				text = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Selection state in the diagnosis list of an invoice; not stored.
		/// </summary>
		[NotMapped]
		public bool IsSelected
		{
			get => isSelected;
			set
			{
				if (isSelected == value) return;
				isSelected = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
	}
}
