/*
 * Backs an insurer maintenance screen. It loads the insurer list from the patient repository
 * sorted by name and filters it by a typed name pattern. The user can pick one record to edit,
 * create a new one, or save, discard or delete. The one edited record lives in Insurance, and
 * _formMode records whether Save must first add it to the repository or only persist an entity the
 * repository already tracks. Selecting or creating while the repository reports unsaved changes
 * goes through two confirmation dialogs before the edited record is replaced. After Save and
 * Delete, the list is rebuilt by rerunning Search with the last pattern, so the visible filter
 * survives.
 */
using Belvinix.Common.Interfaces.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;
using Common.Async;
using Belvinix.Common.Enumerations;
using Belvinix.Common;
using GalaSoft.MvvmLight.Command;
using TestData.Builders;
using Belvinix.Common.Data.Entities;

namespace Belvinix.Client.Modules.PatientModule.ViewModels
{
    public class InsuranceSettingsVM : ViewModelBase
    {
        #region fields
        IInsuranceCh _insurance;
        IEnumerable<IInsuranceCh> _displayedInsurances;
        private readonly IPatientRepository _patientRepository;
        private readonly IEntityFactory _entityFactory;
        private AsyncRelayCommand<string> _searchCommand;
        private AsyncRelayCommand _newInsuranceCommand;
        private AsyncRelayCommand _saveCommand;
        private AsyncRelayCommand _resetCommand;
        private RelayCommand<IInsuranceCh> _selectCommand;
        private AsyncRelayCommand<IInsuranceCh> _deleteCommand;
        /// <summary>
        /// Undefined until Select or New sets it; only New sets it to New, and Save switches it to
        /// Edit right after adding.
        /// </summary>
        private FormModeType _formMode;
        /// <summary>
        /// Last text passed to Search, including null or short values; Save and Delete replay it so
        /// the list keeps the user's current filter.
        /// </summary>
        private string _lastPattern;

        #endregion

        #region public properties
        public IInsuranceCh Insurance
        {
            get { return _insurance; }
            set
            {
                if (_insurance == value) return;
                _insurance = value;
                // IsInsuranceSelected is computed from Insurance, so bindings to it must be
                // notified whenever Insurance changes.
                base.OnPropertyChanged("IsInsuranceSelected");
                base.OnPropertyChanged("Insurance");
            }
        }

        public IEnumerable<IInsuranceCh> DisplayedInsurances
        {
            get { return _displayedInsurances; }
            set
            {
                if (_displayedInsurances == value) return;
                _displayedInsurances = value;
                base.OnPropertyChanged("DisplayedInsurances");
            }
        }

        public bool IsInsuranceSelected
        {
            get { return Insurance != null; }
        }

        #endregion

        #region commands
        /// <summary>
        /// Command to lookup specific insurances
        /// </summary>
        /// <remarks>
        /// The relay command is async, but the parameter (string in this case)
        /// is itself not of the Task type. That is because the base view must bind the text change event
        /// synchronically, but the search execution is async
        /// </remarks>
        public AsyncRelayCommand<string> SearchCommand
        {
            get { return _searchCommand; }
            set
            {
                if(_searchCommand == value) return;
                _searchCommand = value;
                OnPropertyChanged("SearchCommand");
            }
        }
        public AsyncRelayCommand NewInsuranceCommand
        {
            get { return _newInsuranceCommand; }
            set
            {
                if (_newInsuranceCommand == value) return;
                _newInsuranceCommand = value;
                OnPropertyChanged("NewInsuranceCommand");
            }
        }
        public AsyncRelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (_saveCommand == value) return;
                _saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }
        public AsyncRelayCommand ResetCommand
        {
            get { return _resetCommand; }
            set
            {
                if(_resetCommand == value) return;
                _resetCommand = value;
                OnPropertyChanged("ResetCommand");
            }
        }
        public RelayCommand<IInsuranceCh> SelectCommand
        {
            get { return _selectCommand; }
            set
            {
                if (_selectCommand == value) return;
                _selectCommand = value;
                OnPropertyChanged("SelectCommand");
            }
        }
        public AsyncRelayCommand<IInsuranceCh> DeleteCommand
        {
            get { return _deleteCommand; }
            set
            {
                if (_deleteCommand == value) return;
                _deleteCommand = value;
                OnPropertyChanged("DeleteCommand");
            }
        }
        #endregion


        #region con/destructors
        /// <summary>
        /// Constructor used by Ninject; it wires every command to its private handler.
        /// </summary>
        [Inject]
        public InsuranceSettingsVM(IPatientRepository patientRepository, IEntityFactory entityFactory)
        {
            _patientRepository = patientRepository;
            _entityFactory = entityFactory;
            _formMode = FormModeType.Undefined;

            DeleteCommand = new AsyncRelayCommand<IInsuranceCh>(Delete);
            NewInsuranceCommand = new AsyncRelayCommand(New);
            ResetCommand = new AsyncRelayCommand(CancelChanges);
            SaveCommand = new AsyncRelayCommand(Save);
            SearchCommand = new AsyncRelayCommand<string>(Search);
            SelectCommand = new RelayCommand<IInsuranceCh>(Select);
        }

        /// <summary>
        /// Leaves the repository, the factory and all commands null; only the sample list from
        /// GenerateTestData is available.
        /// </summary>
        public InsuranceSettingsVM()
        {
            GenerateTestData();
        }
        #endregion

        #region public methods
        public override async Task LoadData()
        {
            try
            {
                // The repository call is awaited here, but OrderBy is deferred, so the sort runs
                // when DisplayedInsurances is enumerated.
                DisplayedInsurances = (await _patientRepository.GetAll<IInsuranceCh>()).OrderBy(x => x.Name);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
            }
            finally
            {
                // Search calls this for short patterns; the busy flag is cleared here whether
                // loading succeeded or the error window was shown.
                IsBusy = false;
            }
        }
        #endregion

        #region private methods

        private async Task Search(string pattern)
        {
            try
            {
                _lastPattern = pattern;
                // A null pattern or one shorter than three characters shows the full list: "ab"
                // goes to LoadData, while "abc" queries SearchInsuranceByName.
                if (pattern != null && pattern.Length >= 3)
                {
                    IsBusy = true;
                    DisplayedInsurances = (await _patientRepository.SearchInsuranceByName(pattern)).OrderBy(x => x.Name);
                }
                else
                {
                    await LoadData();
                }
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Declared async void because RelayCommand takes a synchronous action; everything after
        /// the null check runs inside the try, so failures end in the error window.
        /// </summary>
        private async void Select(IInsuranceCh insurance)
        {
            if (insurance == null) return;
            try
            {
                // Switching away from a record while the repository has pending changes asks
                // first; answering no keeps the current record and its changes.
                if (Insurance != null && _patientRepository.HasChanges())
                {
                    var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.SaveChanges,
                        Strings.SaveChangesMessage);
                    if (result)
                    {
                        // CancelChanges asks once more; if that is declined the edits remain, so
                        // the current record stays selected.
                        await CancelChanges();
                        if (_patientRepository.HasChanges()) return;
                        Insurance = null;
                        // With Insurance now null, the repeated call takes the else branch and
                        // selects the requested record directly.
                        Select(insurance);
                    }
                }
                else
                {
                    Insurance = insurance;
                    // An existing record is already tracked by the repository, so Save only needs
                    // to persist it.
                    _formMode = FormModeType.Edit;
                }

            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task Save()
        {
            try
            {
                // Validation reports through ChildWindowService; on failure nothing is added or
                // saved and IsBusy is never set to true.
                if (!Insurance.Validate(ChildWindowService))
                {
                    ChildWindowService.ShowGenericValidationError();
                    return;
                }

                IsBusy = true;
                if (_formMode == FormModeType.New) // new record
                {
                    _patientRepository.Add<IInsurance>(Insurance);
                    // Once added, the insurer is tracked like the others and is not added again.
                    _formMode = FormModeType.Edit;
                }
                await _patientRepository.Save();
                // Rerunning the last search refreshes the list with the saved values while keeping
                // the current filter.
                await Search(_lastPattern);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex, global::Common.Enums.LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Only a confirmed reset calls Cancel; declining leaves the pending changes, which Select
        /// and New then detect through HasChanges.
        /// </summary>
        private async Task CancelChanges()
        {
            var result = await ChildWindowService.ShowResetYesNoWindowAsync();
            if (result)
            {
                _patientRepository.Cancel();
            }
        }

        private async Task New()
        {
            // Same guard as Select: pending changes must be discarded before a fresh entity
            // replaces the current one.
            if (Insurance != null && _patientRepository.HasChanges())
            {
                var result = await ChildWindowService.ShowYesNoWindowAsync(Strings.SaveChanges,
                    Strings.SaveChangesMessage);
                if (result)
                {
                    await CancelChanges();
                    if (_patientRepository.HasChanges()) return;
                    Insurance = null;
                    // Insurance is null now, so this call goes straight to creating the entity.
                    await New();
                }
            }
            else
            {
                // The new entity is not in the repository yet; Save adds it because _formMode is
                // New.
                Insurance = _entityFactory.Create<IInsuranceCh>();
                _formMode = FormModeType.New;
            }
        }

        private async Task Delete(IInsuranceCh insurance)
        {
            // Throws instead of ignoring null, unlike Select; the exception surfaces through the
            // returned task.
            if (insurance == null) throw new ArgumentNullException("insurance");

            var result = await ChildWindowService.ShowReallyDeleteWindowAsync();
            if (result)
            {
                // The removal is saved right away, so a confirmed deletion is persisted without a
                // separate Save.
                _patientRepository.Remove(insurance);
                await _patientRepository.Save();
                await Search(_lastPattern);
                // Clears the edit form after the list refresh, whether or not the deleted record
                // was the one being edited.
                Insurance = null;

            }
        }

        private void GenerateTestData()
        {
            // Ten generated insurers, with the first one preselected so the form shows content.
            DisplayedInsurances = new InsuranceBuilder().Get(10);
            Insurance = DisplayedInsurances.First();
        }
        #endregion
    }
}
