/*
 * Stores the name of a dignity section in one language, with change tracking: each setter skips an
 * equal value; otherwise it stores the value, sets IsChanged and calls OnPropertyChanged.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// The name of a dignity section in one language; DignitySection.Text matches Language against
	/// the lower-case two-letter UI language code.
	/// </summary>
	public class DignitySectionText : Entity
	{
		#region fields

		int id;

		string text;

		string language;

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

		/// <summary>
		/// StringLength(100) sizes the column and is checked by EF validation on save, so a longer
		/// name fails there.
		/// </summary>
		[StringLength(100)]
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
		/// The code must be stored lower-case, as "de", because DignitySection.Text compares with
		/// ==, so "DE" never matches.
		/// </summary>
		[StringLength(2)]
		public string Language
		{
			get => language;
			set
			{
				if (string.Equals(language, value, StringComparison.Ordinal)) return;
				language = value;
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

		/// <summary>
		/// This is set apart from DignitySection, and neither setter updates the other.
		/// </summary>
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
