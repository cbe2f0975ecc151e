using System;
using System.ComponentModel.DataAnnotations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// A named variable of a report template; Type holds the DocumentDataType value of the records
	/// the user picks for it when a document is created.
	/// </summary>
	public class DocumentDataSource : Entity, IDocumentDataSource
	{
		#region fields

		int id;

		string name;

		int? type;

		int templateId;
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

		public int TemplateId
		{
			get => templateId;
			set
			{
				if (templateId == value) return;
				templateId = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}
	}
}
