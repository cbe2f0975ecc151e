/*
 * Shows every patient classification type as a tick box and keeps the ticks matched to the
 * selected patient. A SelectedPatientChangedEvent starts Refresh, which reloads the types that
 * have a value. Refresh then ticks each type whose DisplayName matches a stored classification's
 * InternalName. Select and Deselect each write one change through the consultation repository and
 * publish ClassificationsChanged. If a write fails, they flip the box back while _reverting is
 * set. LoadData does nothing, so the data arrive only through the patient-change event.
 */
using System.Linq;
using Common.Async;
using Common.Enums;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Microsoft.Practices.Prism.PubSubEvents;
using Ninject;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    public class OphtPatientClassificationsVM : ViewModelBase
    {
        #region Properties

        private IEnumerable<PatientClassificationType> patientClassificationTypes;

        public IEnumerable<PatientClassificationType> PatientClassificationTypes
        {
            get { return patientClassificationTypes; }
            set
            {
                if (patientClassificationTypes == value) { return; }

                patientClassificationTypes = value;
                OnPropertyChanged(nameof(PatientClassificationTypes));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Backing field for the command that adds the passed type to the selected patient.
        /// </summary>
        private AsyncRelayCommand<PatientClassificationType> selectCommand;

        public AsyncRelayCommand<PatientClassificationType> SelectCommand
        {
            get { return selectCommand; }
            set
            {
                if (selectCommand == value) { return; }

                selectCommand = value;
                OnPropertyChanged(nameof(SelectCommand));
            }
        }
        
        /// <summary>
        /// Backing field for the command that removes the passed type from the selected patient.
        /// </summary>
        private AsyncRelayCommand<PatientClassificationType> deselectCommand;

        public AsyncRelayCommand<PatientClassificationType> DeselectCommand
        {
            get { return deselectCommand; }
            set
            {
                if (deselectCommand == value) { return; }

                deselectCommand = value;
                OnPropertyChanged(nameof(DeselectCommand));
            }
        }

        #endregion

        #region Fields

        private readonly IConsultationRepository _consultationRepository;
        private readonly IPatientRepository _patientRepository;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Set while a failed write puts a tick box back, so that the box's Checked or Unchecked
        /// trigger does not run the opposite command.
        /// </summary>
        private bool _reverting;

        #endregion

        [Inject]
        public OphtPatientClassificationsVM(IConsultationRepository consultationRepository, IPatientRepository patientRepository, IEventAggregator eventAggregator)
        {
            _consultationRepository = consultationRepository;
            _patientRepository = patientRepository;
            _eventAggregator = eventAggregator;

            SelectCommand = new AsyncRelayCommand<PatientClassificationType>(Select);
            DeselectCommand = new AsyncRelayCommand<PatientClassificationType>(Deselect);

            // Until a patient change is published, PatientClassificationTypes stays null, because
            // LoadData loads nothing.
            _eventAggregator.GetEvent<SelectedPatientChangedEvent>().Subscribe(OnPatientChanged);
        }

        /// <summary>
        /// The id is ignored; Refresh reads SelectedPatientId from the repository, and Refresh
        /// catches its own errors, so this async void handler does not throw.
        /// </summary>
        public async void OnPatientChanged(int id)
        {
            await Refresh();
        }

        public OphtPatientClassificationsVM()
        {
            GenerateTestData();
        }

        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        #region Methods

        private async Task Refresh()
        {
            try
            {
                IsBusy = true;

                // A new list is built on each refresh, keeping only types whose Value is set.
                PatientClassificationTypes = Enumeration.GetAll<PatientClassificationType>().Where(x => x.Value.HasValue).ToList();
                // The id is captured before the await so that the check below can tell whether
                // another patient was selected meanwhile.
                var patientId = _patientRepository.SelectedPatientId;
                var patientClassifications = (await _consultationRepository.GetClassificationsForPatient(patientId)).ToList();
                // A later patient change has started its own load; this result is for the old
                // patient.
                if (patientId != _patientRepository.SelectedPatientId)
                    return;
                foreach (var ct in PatientClassificationTypes)
                {
                    // A type is ticked when a stored classification has the same name; Select and
                    // Deselect pass DisplayName, so the stored and compared strings agree.
                    ct.IsSelected = patientClassifications.Any(c => c.InternalName == ct.DisplayName);
                }
            }
            catch (Exception e)
            {
                // Load failures are shown at Critical level, while Select and Deselect failures
                // are logged and shown at Error level.
                ChildWindowService.ShowLoadingErrorWindow(e, LogLevel.Critical);
            }
            finally
            {
                // This also runs on the early return for a stale patient, clearing IsBusy.
                IsBusy = false;
            }
        }

        private async Task Select(PatientClassificationType classification)
        {
            // A call made while a failed write is putting the box back does nothing, so the revert
            // writes nothing.
            if (classification == null || _reverting) { return; }

            try
            {
                IsBusy = true;

                await  _consultationRepository.AddClassificationToPatient(_patientRepository.SelectedPatientId, classification.DisplayName);
                // The payload is null; subscribers learn only that something changed.
                _eventAggregator.GetEvent<ClassificationsChanged>().Publish(null);
            }
            catch (Exception e)
            {
                // On failure the tick box is reverted without a further write, and the window
                // shown logs the error.
                _reverting = true;
                classification.IsSelected = false;
                // The flag is cleared right after the setter, so it only stops commands that the
                // setter starts synchronously.
                _reverting = false;
                ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task Deselect(PatientClassificationType classification)
        {
            // The same guard as in Select stops the revert in the catch below from calling Select.
            if (classification == null || _reverting) { return; }

            try
            {
                IsBusy = true;

                // The change is sent with the type's DisplayName, the same key Select uses.
                await _consultationRepository.RemoveClassificationToPatient(_patientRepository.SelectedPatientId, classification.DisplayName);
                _eventAggregator.GetEvent<ClassificationsChanged>().Publish(null);
            }
            catch (Exception e)
            {
                _reverting = true;
                // The box is ticked again because the removal failed and the patient still has
                // this classification.
                classification.IsSelected = true;
                _reverting = false;
                ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        /// <summary>
        /// Sample data include every type, also those without a Value, which Refresh leaves out.
        /// </summary>
        private void GenerateTestData()
        {
            PatientClassificationTypes = Enumeration.GetAll<PatientClassificationType>().ToList();
        }
    }
}
