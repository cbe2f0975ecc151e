/*
 * Holds a named text snippet, with a name up to 30 characters and text up to 2000, as a
 * change-tracked entity whose setters skip ordinally equal values and otherwise flag IsChanged and
 * notify.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	public class CustomDosis : Entity, ICustomDosis
	{
		#region fields

		int id;

		string name;

		string text;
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
		/// Neither field is marked Required, so null passes validation.
		/// </summary>
		[StringLength(30)]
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
		[StringLength(2000)]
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
	}
}
