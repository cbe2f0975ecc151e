using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// A TARMED dignity or section (Type holds a DignitySectionType value) with its name in several
	/// languages, and the entries of the doctors who hold it.
	/// </summary>
	public class DignitySection : Entity, IDignitySection
	{
		#region fields

		int id;

		int? type;

		string code;

		ICollection<DignitySectionText> texts;

		ICollection<DoctorDignitySectionEntry> entries;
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

		[StringLength(6)]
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

		public ICollection<DignitySectionText> Texts
		{
			get => texts;
			set
			{
				if (ReferenceEquals(texts, value)) return;
				texts = value;
				IsChanged = true;
				// Text is read from the texts, so it changes with them.
				OnPropertyChanged("Text");
				OnPropertyChanged();
			}
		}

		public ICollection<DoctorDignitySectionEntry> Entries
		{
			get => entries;
			set
			{
				if (ReferenceEquals(entries, value)) return;
				entries = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDignitySection.Entries");
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The text in the current UI language (the lower-case two-letter code, such as "de" for
		/// de-CH), else the first text, else "-", the same rule as Service.Text.
		/// </summary>
		public string Text
		{
			get
			{
				if (Texts == null || !Texts.Any()) return "-";
				var language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
				return Texts.FirstOrDefault(t => t.Language == language)?.Text ?? Texts.FirstOrDefault()?.Text ?? "-";
			}
		}

		IEnumerable<IDoctorDignitySectionEntry> IDignitySection.Entries => Entries;
	}
}
