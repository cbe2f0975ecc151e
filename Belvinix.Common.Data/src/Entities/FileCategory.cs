/*
 * Holds a single category name, up to 200 characters and not required, with the same
 * skip-if-equal, flag and notify setters as the other entities.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	public class FileCategory : Entity, IFileCategory
	{
		#region fields

		int id;

		string categoryName;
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
		public string CategoryName
		{
			get => categoryName;
			set
			{
				// Ordinal, so an edit that only changes letter case counts as a change.
				if (string.Equals(categoryName, value, StringComparison.Ordinal)) return;
				categoryName = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
	}
}
