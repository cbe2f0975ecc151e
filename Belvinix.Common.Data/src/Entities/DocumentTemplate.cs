using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	/// A report template of a category, with the data sources its document is filled from. The
	/// constructor creates an empty, observable source list, so AddDataSource works before anything
	/// is loaded and the view that lists the sources sees each one added or removed.
	/// </summary>
	public class DocumentTemplate : Entity, IDocumentTemplate
	{
		#region fields

		int id;

		string title;

		DocumentTemplateCategory category;

		int categoryId;

		ICollection<DocumentDataSource> dataSources;
		#endregion

		public DocumentTemplate()
		{
			DataSources = new ObservableCollection<DocumentDataSource>();
		}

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
		public string Title
		{
			get => title;
			set
			{
				if (string.Equals(title, value, StringComparison.Ordinal)) return;
				title = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		public DocumentTemplateCategory Category
		{
			get => category;
			set
			{
				if (category == value) return;
				category = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDocumentTemplate.Category");
				OnPropertyChanged();
			}
		}

		public int CategoryId
		{
			get => categoryId;
			set
			{
				if (categoryId == value) return;
				categoryId = value;
				IsChanged = true;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Each source names this template by its TemplateId.
		/// </summary>
		[ForeignKey("TemplateId")]
		public ICollection<DocumentDataSource> DataSources
		{
			get => dataSources;
			set
			{
				if (ReferenceEquals(dataSources, value)) return;
				dataSources = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDocumentTemplate.DataSources");
				OnPropertyChanged();
			}
		}

		IDocumentTemplateCategory IDocumentTemplate.Category => Category;

		IEnumerable<IDocumentDataSource> IDocumentTemplate.DataSources => DataSources;

		public void AddDataSource(IDocumentDataSource source)
		{
			// The cast throws InvalidCastException for an IDocumentDataSource of another type.
			DataSources.Add((DocumentDataSource)source);
		}

		public void RemoveDataSource(IDocumentDataSource source)
		{
			DataSources.Remove((DocumentDataSource)source);
		}
	}
}
