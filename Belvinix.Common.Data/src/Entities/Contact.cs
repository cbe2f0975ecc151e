/*
 * Holds a contact's names, letter salutations and closings, description and address, with change
 * tracking for editing. Each setter compares the new value with the current one and returns if
 * they are equal; otherwise it stores the value, sets IsChanged and calls OnPropertyChanged. The
 * name setters also announce DisplayName, which is computed rather than stored.
 */
using System;
using Belvinix.Common.Interfaces.Entities;
using Common.Extensions;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// An address book contact, such as a general practitioner or a referring doctor, with the
	/// salutations and closings that letters to it use.
	/// </summary>
	public class Contact : Entity, IContact
	{
		#region fields

		int id;

		string title;

		string firstName;

		string lastName;

		string salutationFormal;

		string salutationInformal;

		string closingFormal;

		string closingInformal;

		string description;

		Address address;

		int addressId;
		#endregion

		public override int Id
		{
			get => id;
			set
			{
				// An equal value returns early, so setting a field to what it already holds
				// neither marks the entity changed nor notifies.
				if (id == value) return;
				id = value;
				// No setter here clears IsChanged, so once one value really changes, the flag
				// stays set.
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public string Title
		{
			get => title;
			set
			{
				// The comparison is ordinal: changing "dr" to "Dr" counts as a change, and so does
				// changing null to an empty string.
				if (string.Equals(title, value, StringComparison.Ordinal)) return;
				title = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public string FirstName
		{
			get => firstName;
			set
			{
				if (string.Equals(firstName, value, StringComparison.Ordinal)) return;
				firstName = value;
				IsChanged = true;
				// DisplayName is derived from both names, so it is announced too; otherwise
				// bindings to it would keep the old text.
				OnPropertyChanged("DisplayName");
				OnPropertyChanged();
			}
		}

		public string LastName
		{
			get => lastName;
			set
			{
				if (string.Equals(lastName, value, StringComparison.Ordinal)) return;
				lastName = value;
				IsChanged = true;
				OnPropertyChanged("DisplayName");
				OnPropertyChanged();
			}
		}

		public string SalutationFormal
		{
			get => salutationFormal;
			set
			{
				if (string.Equals(salutationFormal, value, StringComparison.Ordinal)) return;
				salutationFormal = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public string SalutationInformal
		{
			get => salutationInformal;
			set
			{
				if (string.Equals(salutationInformal, value, StringComparison.Ordinal)) return;
				salutationInformal = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public string ClosingFormal
		{
			get => closingFormal;
			set
			{
				if (string.Equals(closingFormal, value, StringComparison.Ordinal)) return;
				closingFormal = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public string ClosingInformal
		{
			get => closingInformal;
			set
			{
				if (string.Equals(closingInformal, value, StringComparison.Ordinal)) return;
				closingInformal = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public string Description
		{
			get => description;
			set
			{
				if (string.Equals(description, value, StringComparison.Ordinal)) return;
				description = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Last name, then first name, so lists sorted by it run by last name; a missing part leaves
		/// no leading or trailing space.
		/// </summary>
		public string DisplayName => "{0} {1}".F(LastName, FirstName).Trim();

		public Address Address
		{
			get => address;
			set
			{
				if (address == value) return;
				address = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// This is set apart from Address: neither setter updates the other, so code that changes
		/// the link must keep both in step.
		/// </summary>
		public int AddressId
		{
			get => addressId;
			set
			{
				if (addressId == value) return;
				addressId = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
	}
}
