using System;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// A category that report templates are grouped under; its name is required.
	/// </summary>
	public class DocumentTemplateCategory : Entity, IDocumentTemplateCategory
	{
		#region fields

		int id;

		string name;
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

		[Required]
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
	}
}
