/*
 * Holds a postal address as a change-tracked entity: each setter returns early when the new value
 * equals the stored one ordinally, otherwise stores it, sets IsChanged and calls
 * OnPropertyChanged. Data-annotation attributes carry the length and required rules. ZipAndCity is
 * a derived display string that is not mapped to a column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	public class Address : Entity, IAddress
	{
		#region fields

		int id;

		string additive;

		string poBox;

		string street1;

		string street2;

		string zip;

		string city;

		string country;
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
		[StringLength(75)]
		public string Additive
		{
			get => additive;
			set
			{
				// Ordinal comparison is case-sensitive, so changing only letter case still counts
				// as a change; null equals null, so assigning null twice does nothing.
				if (string.Equals(additive, value, StringComparison.Ordinal)) return;
				additive = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[StringLength(20)]
		public string PoBox
		{
			get => poBox;
			set
			{
				if (string.Equals(poBox, value, StringComparison.Ordinal)) return;
				poBox = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[Required]
		[StringLength(75)]
		public string Street1
		{
			get => street1;
			set
			{
				if (string.Equals(street1, value, StringComparison.Ordinal)) return;
				street1 = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[StringLength(75)]
		public string Street2
		{
			get => street2;
			set
			{
				if (string.Equals(street2, value, StringComparison.Ordinal)) return;
				street2 = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		[StringLength(12)]
		[Required]
		public string Zip
		{
			get => zip;
			set
			{
				if (string.Equals(zip, value, StringComparison.Ordinal)) return;
				zip = value;
				IsChanged = true;
				// ZipAndCity has no setter of its own to announce it, so it is raised here because
				// it is built from Zip; City does the same.
				OnPropertyChanged(nameof(ZipAndCity));
				OnPropertyChanged();
			}
		}
		[Required]
		[StringLength(40)]
		public string City
		{
			get => city;
			set
			{
				if (string.Equals(city, value, StringComparison.Ordinal)) return;
				city = value;
				IsChanged = true;
				OnPropertyChanged(nameof(ZipAndCity));
				OnPropertyChanged();
			}
		}
		[Required]
		[StringLength(2, MinimumLength = 2)]
		public string Country
		{
			get => country;
			set
			{
				if (string.Equals(country, value, StringComparison.Ordinal)) return;
				country = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
		/// <summary>
		/// Recomputed on each read, e.g. Zip "1234" and City "Springfield" give "1234,
		/// Springfield"; a null part becomes empty text, so two nulls give ", ".
		/// </summary>
		[NotMapped]
		public string ZipAndCity => $"{Zip}, {City}";
	}
}
