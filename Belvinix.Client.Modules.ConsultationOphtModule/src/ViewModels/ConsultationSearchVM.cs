/*
 * Lets the user run a full-text search over consultations through IConsultationRepository and open
 * a patient from the results. The search text and a filter chosen from all
 * OphtConsultationSearchFilterType values go to FullTextSearch. The raw hits are kept in _all, and
 * EvaluateDistinct derives the bound SearchResult from them, optionally keeping one consultation
 * per patient. SelectCommand navigates to the chosen patient and closes with true; CancelCommand
 * closes with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Enums;
using Common.Extensions;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
	public class ConsultationSearchVM : ViewModelBase
	{
		private readonly IConsultationRepository _consultationRepository;

		private IEnumerable<IConsultation> _all;
		private IEnumerable<IConsultation> _searchResult;

		private IConsultation _selectedSearchResult;

		private bool _distinctPatient;

		private IEnumerable<OphtConsultationSearchFilterType> _filters;
		private OphtConsultationSearchFilterType _filter;

		private string _searchText;

		private RelayCommand<KeyEventArgs> _keyDownCommand;
		private RelayCommand _searchCommand;
		private RelayCommand _cancelCommand;
		private RelayCommand<IConsultation> _selectCommand;

		public IEnumerable<IConsultation> SearchResult
		{
			get { return _searchResult; }
			set
			{
				// This is a reference comparison, so assigning the same sequence instance raises
				// no PropertyChanged, while a new list with equal items still does.
				if (_searchResult == value)
				{
					return;
				}

				_searchResult = value;
				OnPropertyChanged(nameof(SearchResult));
			}
		}

		public IConsultation SelectedSearchResult
		{
			get { return _selectedSearchResult; }
			set
			{
				if (_selectedSearchResult == value)
				{
					return;
				}

				_selectedSearchResult = value;
				OnPropertyChanged(nameof(SelectedSearchResult));
			}
		}

		/// <summary>
		/// DistinctPatient is read only when Search runs; changing it afterwards raises
		/// PropertyChanged but does not re-derive SearchResult from _all.
		/// </summary>
		public bool DistinctPatient
		{
			get
			{
				return _distinctPatient;
			}

			set
			{
				if (_distinctPatient == value)
				{
					return;
				}

				_distinctPatient = value;
				OnPropertyChanged(nameof(DistinctPatient));
			}
		}

		public IEnumerable<OphtConsultationSearchFilterType> Filters
		{
			get
			{
				return _filters;
			}

			set
			{
				if (_filters == value)
				{
					return;
				}

				_filters = value;
				OnPropertyChanged(nameof(Filters));
			}
		}

		public OphtConsultationSearchFilterType Filter
		{
			get
			{
				return _filter;
			}

			set
			{
				if (_filter == value)
				{
					return;
				}

				_filter = value;
				OnPropertyChanged(nameof(Filter));
			}
		}

		public string SearchText
		{
			get
			{
				return _searchText;
			}

			set
			{
				if (String.Equals(_searchText, value, StringComparison.Ordinal))
				{
					return;
				}

				_searchText = value;
				OnPropertyChanged(nameof(SearchText));
			}
		}

		public RelayCommand<KeyEventArgs> KeyDownCommand
		{
			get
			{
				return _keyDownCommand;
			}
			set
			{
				if (_keyDownCommand == value)
				{
					return;
				}

				_keyDownCommand = value;
				OnPropertyChanged(nameof(KeyDownCommand));
			}
		}

		public RelayCommand SearchCommand
		{
			get
			{
				return _searchCommand;
			}

			set
			{
				if (_searchCommand == value)
				{
					return;
				}

				_searchCommand = value;
				OnPropertyChanged(nameof(SearchCommand));
			}
		}

		public RelayCommand CancelCommand
		{
			get
			{
				return _cancelCommand;
			}

			set
			{
				if (_cancelCommand == value)
				{
					return;
				}

				_cancelCommand = value;
				OnPropertyChanged(nameof(CancelCommand));
			}
		}

		public RelayCommand<IConsultation> SelectCommand
		{
			get
			{
				return _selectCommand;
			}

			set
			{
				if (_selectCommand == value)
				{
					return;
				}

				_selectCommand = value;
				OnPropertyChanged(nameof(SelectCommand));
			}
		}

		public ConsultationSearchVM(IConsultationRepository consultationRepository)
		{
			_consultationRepository = consultationRepository;

			// Filter starts as the first returned value, so Search always passes a filter; First
			// throws if GetAll returns nothing.
			Filters = Enumeration.GetAll<OphtConsultationSearchFilterType>();
			Filter = Filters.First();

			KeyDownCommand = new RelayCommand<KeyEventArgs>(KeyDown);
			SearchCommand = new RelayCommand(Search);
			CancelCommand = new RelayCommand(Cancel);
			SelectCommand = new RelayCommand<IConsultation>(Select);
		}

		public ConsultationSearchVM()
		{
			GenerateTestData();
		}

		public override Task LoadData()
		{
			// Nothing is loaded up front; results appear only after a search.
			return Task.CompletedTask;
		}

		private async void Search()
		{
			try
			{
				// The text needs at least two characters and must not be only whitespace: "a" or "
				// " shows the error window, while "ab" searches. The message is formatted with the
				// same minimum of 2.
				if (String.IsNullOrWhiteSpace(SearchText) || SearchText.Length < 2)
				{
					ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.SearchTextLengthMessage.F(2), null);
					return;
				}

				// IsBusy is set only after validation, and the finally block clears it on every
				// path, including the early return.
				IsBusy = true;
				_all = await _consultationRepository.FullTextSearch(SearchText, Filter);

				EvaluateDistinct(DistinctPatient);
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception e)
			{
				// Cancellation is swallowed without a message; any other failure goes to the
				// loading error window, and if the repository call already succeeded, _all holds
				// the new hits.
				ChildWindowService.ShowLoadingErrorWindow(e);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private void Cancel()
		{
			OnCloseRequested(false);
		}

		private void Select(IConsultation consultation)
		{
			// A null consultation does nothing and leaves the window open, so no navigation and no
			// close happen.
			if (consultation == null)
			{
				return;
			}

			// Selects and announces the patient, then shows their consultations.
			NavigationService.ToConsultationMain(consultation.PatientId);
			OnCloseRequested(true);
		}

		private void KeyDown(KeyEventArgs e)
		{
			// Only Return triggers a search, which goes through the same length check as
			// SearchCommand; other keys are ignored here.
			if (e.Key == Key.Return)
			{
				Search();
			}
		}

		/// <summary>
		/// An empty or missing result clears SearchResult, so no earlier list stays visible
		/// after a search with no hits.
		/// </summary>
		private void EvaluateDistinct(bool value)
		{
			if (_all != null && _all.Any())
			{
				// With DistinctPatient on, the first consultation per PatientId is kept in the
				// repository's order: hits for patients 4, 7, 4 give two entries, for 4 then 7.
				// Otherwise _all itself is assigned.
				SearchResult = value
					? _all.GroupBy(c => c.PatientId)
						.Select(grp => grp.First())
						.ToList()
					: _all;
			}
			else
			{
				SearchResult = Enumerable.Empty<IConsultation>();
			}
		}

		private void GenerateTestData()
		{
			// Five OphtConsultation objects, each with its own built Patient and Doctor, are
			// assigned straight to SearchResult; _all, the repository, the filters and the
			// commands stay unset.
			SearchResult = Builder<OphtConsultation>
				.CreateListOfSize(5)
				.All()
				.With(x => x.Patient = Builder<Patient>.CreateNew().Build())
				.All()
				.With(x => x.Doctor = Builder<Doctor>.CreateNew().Build())
				.Build();
		}
	}
}
