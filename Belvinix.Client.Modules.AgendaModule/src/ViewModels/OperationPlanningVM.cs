/*
 * Drives a screen for planning one doctor's operation days. Doctors are loaded first, and the
 * authenticated user is preferred as the current doctor. Refresh then builds a date list running
 * from today through MonthsToAdd months ahead. The list mixes month labels, free placeholders on
 * weekdays that one of the doctor's planning schemata covers, and entries made from stored
 * operation days. Choosing a day fills Slots, and the slot and day commands change operations in
 * memory while adding or removing them through _agendaRepository. Nothing is persisted until Save
 * or Update, and both run ValidateAll first. _days and _schemata are shared between Refresh,
 * LoadData and the day commands, so the schemata must be loaded before a day can be created.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Enums;
using Common.Interfaces;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.AgendaModule.Tools;
using Belvinix.Client.Modules.AgendaModule.ViewData;
using Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning;
using Belvinix.Common.Interfaces.BusinessEngines;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    public class OperationPlanningVM : ViewModelBase
    {
        /// <summary>
        /// Each backing field below is changed only through its property, whose setter skips the
        /// PropertyChanged notification when the same value or reference is assigned again.
        /// </summary>
        private IDoctor doctor;
        private IEnumerable<IDoctor> doctors;
        private int monthsToAdd;
        private ObservableCollection<IDateEntry> operationDates;
        private ObservableCollection<OperationSlot> slots;
        private IOperationDay selectedOperationDay;

        private readonly IAgendaRepository _agendaRepository;
        private readonly IAgendaChildWindowService _agendaChildWindowService;
        private readonly IAgendaBusinessEngine _agendaBusinessEngine;
        private readonly IPatientRepository _patientRepository;
        private readonly IPatientChildWindowService _patientChildWindowService;
        private readonly IUserRepository _userRepository;
        private readonly IReportingRepository _reportingRepository;
        private readonly IDateProvider _dateProvider;
        private readonly IAuthService _authService;
        /// <summary>
        /// Not readonly, because it is assigned through the LanguageService property's private
        /// setter.
        /// </summary>
        private ILanguageService languageService;

        #region Commands

        private RelayCommand refreshCommand;
        private RelayCommand saveCommand;
        private RelayCommand updateCommand;
        private RelayCommand addIrregularCommand;
        private RelayCommand<FreeDaySlot> createOperationDayCommand;
        private RelayCommand<IOperationDay> deleteOperationDayCommand;
        private RelayCommand<IOperationDay> printOperationDayCommand;
        private RelayCommand makeSlotsCommand;
        private RelayCommand<OperationSlot> changeSlotTypeCommand;
        private RelayCommand<OperationSlot> editOperationCommand;
        private RelayCommand<OperationSlot> deleteOperationCommand;
        private RelayCommand<IOperation> selectPatientCommand;

        #endregion Commands

        /// <summary>
        /// Loaded by LoadData and reloaded by every Refresh; AddIrregular and CreateOperationDay
        /// pick the schema for a new day from it by weekday.
        /// </summary>
        private List<IOperationPlanningSchema> _schemata;
        /// <summary>
        /// Stored operation days of the current doctor, assigned only by Refresh; while it is null
        /// the SelectedOperationDaySlot setter ignores every value.
        /// </summary>
        private List<IOperationDay> _days;
        /// <summary>
        /// Set by Update just before it reloads, so that Refresh selects the same day again instead
        /// of the first operation day in the list.
        /// </summary>
        private int? _preselectedId;

        #region Properties

        /// <summary>
        /// The attribute names Refresh for this property, as it does for MonthsToAdd.
        /// </summary>
        [TriggerMethod("Refresh")]
        public IDoctor Doctor
        {
            get { return doctor; }
            set
            {
                if (doctor == value)
                    return;
                doctor = value;
                OnPropertyChanged("Doctor");
            }
        }

        public IEnumerable<IDoctor> Doctors
        {
            get { return doctors; }
            set
            {
                if (doctors == value)
                    return;
                doctors = value;
                OnPropertyChanged("Doctors");
            }
        }

        [TriggerMethod("Refresh")]
        public int MonthsToAdd
        {
            get { return monthsToAdd; }
            set
            {
                if (monthsToAdd == value)
                    return;
                monthsToAdd = value;
                OnPropertyChanged("MonthsToAdd");
            }
        }

        /// <summary>
        /// SelectedOperationDaySlot is also notified, because its getter searches this collection,
        /// and a new list may hold a different entry for the same day.
        /// </summary>
        public ObservableCollection<IDateEntry> OperationDates
        {
            get { return operationDates; }
            set
            {
                if (operationDates == value)
                    return;
                operationDates = value;
                OnPropertyChanged("SelectedOperationDaySlot");
                OnPropertyChanged("OperationDates");
            }
        }

        public ObservableCollection<OperationSlot> Slots
        {
            get { return slots; }
            set
            {
                if (slots == value)
                    return;
                slots = value;
                OnPropertyChanged("Slots");
            }
        }

        /// <summary>
        /// The attribute names MakeSlots for this property; the setter also notifies
        /// SelectedOperationDaySlot, whose getter depends on this day.
        /// </summary>
        [TriggerMethod("MakeSlots")]
        public IOperationDay SelectedOperationDay
        {
            get { return selectedOperationDay; }
            set
            {
                if (selectedOperationDay == value)
                    return;

                selectedOperationDay = value;

                OnPropertyChanged("SelectedOperationDaySlot");
                OnPropertyChanged("SelectedOperationDay");
            }
        }

        /// <summary>
        /// Links the date-list selection to SelectedOperationDay: the getter finds the
        /// OperationDaySlot holding that exact day object, and the setter maps an entry back to a
        /// day by date.
        /// </summary>
        public IDateEntry SelectedOperationDaySlot
        {
            get
            {
                if (SelectedOperationDay == null || OperationDates == null)
                    return null;
                return OperationDates.OfType<OperationDaySlot>().FirstOrDefault(x => x.OperationDay == SelectedOperationDay);
            }
            set
            {
                // Comparing with the getter's result keeps a repeated selection of the current day
                // from doing anything.
                if (SelectedOperationDaySlot == value)
                    return;

                if (value == null || _days == null)
                {
                    return;
                }

                // The lookup is by exact date in _days, not in OperationDates, so a FreeDaySlot or
                // a day added since the last Refresh finds nothing here.
                IOperationDay day = _days.FirstOrDefault(x => x.Date == value.Date);

                if (day != null)
                {
                    SelectedOperationDay = day;
                }

                // Raised even when no day matched, so a bound list re-reads the getter and falls
                // back to the previous selection.
                OnPropertyChanged("SelectedOperationDaySlot");
            }
        }

        public ILanguageService LanguageService
        {
            get { return languageService; }
            private set
            {
                if (languageService == value)
                    return;
                languageService = value;
                OnPropertyChanged("LanguageService");
            }
        }

        public RelayCommand RefreshCommand
        {
            get { return refreshCommand; }
            set
            {
                if (refreshCommand == value)
                    return;
                refreshCommand = value;
                OnPropertyChanged("RefreshCommand");
            }
        }

        public RelayCommand SaveCommand
        {
            get { return saveCommand; }
            set
            {
                if (saveCommand == value)
                    return;
                saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }

        public RelayCommand UpdateCommand
        {
            get { return updateCommand; }
            set
            {
                if (updateCommand == value)
                    return;
                updateCommand = value;
                OnPropertyChanged("UpdateCommand");
            }
        }

        public RelayCommand AddIrregularCommand
        {
            get { return addIrregularCommand; }
            set
            {
                if (addIrregularCommand == value)
                    return;
                addIrregularCommand = value;
                OnPropertyChanged("AddIrregularCommand");
            }
        }

        public RelayCommand MakeSlotsCommand
        {
            get { return makeSlotsCommand; }
            set
            {
                if (makeSlotsCommand == value)
                    return;
                makeSlotsCommand = value;
                OnPropertyChanged("MakeSlotsCommand");
            }
        }

        public RelayCommand<FreeDaySlot> CreateOperationDayCommand
        {
            get { return createOperationDayCommand; }
            set
            {
                if (createOperationDayCommand == value)
                    return;
                createOperationDayCommand = value;
                OnPropertyChanged("CreateOperationDayCommand");
            }
        }

        public RelayCommand<IOperationDay> DeleteOperationDayCommand
        {
            get { return deleteOperationDayCommand; }
            set
            {
                if (deleteOperationDayCommand == value)
                    return;
                deleteOperationDayCommand = value;
                OnPropertyChanged("DeleteOperationDayCommand");
            }
        }

        public RelayCommand<IOperationDay> PrintOperationDayCommand
        {
            get { return printOperationDayCommand; }
            set
            {
                if (printOperationDayCommand == value)
                    return;
                printOperationDayCommand = value;
                OnPropertyChanged("PrintOperationDayCommand");
            }
        }

        public RelayCommand<OperationSlot> ChangeSlotTypeCommand
        {
            get { return changeSlotTypeCommand; }
            set
            {
                if (changeSlotTypeCommand == value)
                    return;
                changeSlotTypeCommand = value;
                OnPropertyChanged("ChangeSlotTypeCommand");
            }
        }

        public RelayCommand<OperationSlot> EditOperationCommand
        {
            get { return editOperationCommand; }
            set
            {
                if (editOperationCommand == value)
                    return;
                editOperationCommand = value;
                OnPropertyChanged("EditOperationCommand");
            }
        }

        public RelayCommand<OperationSlot> DeleteOperationCommand
        {
            get { return deleteOperationCommand; }
            set
            {
                if (deleteOperationCommand == value)
                    return;
                deleteOperationCommand = value;
                OnPropertyChanged("DeleteOperationCommand");
            }
        }

        public RelayCommand<IOperation> SelectPatientCommand
        {
            get { return selectPatientCommand; }
            set
            {
                if (selectPatientCommand == value)
                    return;
                selectPatientCommand = value;
                OnPropertyChanged("SelectPatientCommand");
            }
        }

        #endregion Properties

        /// <summary>
        /// Ninject's constructor. Every command is bound to its private handler, and the list
        /// horizon starts at three months.
        /// </summary>
        [Inject]
        public OperationPlanningVM(IAgendaRepository agendaRepository, IAgendaChildWindowService agendaChildWindowService,
                                   IAgendaBusinessEngine agendaBusinessEngine, IPatientRepository patientRepository,
                                   IPatientChildWindowService patientChildWindowService,
                                   IUserRepository userRepository,
                                   IReportingRepository reportingRepository,
                                   ILanguageService languageService,
                                   IDateProvider dateProvider, IAuthService authService)
        {
            _agendaRepository = agendaRepository;
            _agendaChildWindowService = agendaChildWindowService;
            _userRepository = userRepository;
            _reportingRepository = reportingRepository;
            _agendaBusinessEngine = agendaBusinessEngine;
            _patientRepository = patientRepository;
            _patientChildWindowService = patientChildWindowService;
            _dateProvider = dateProvider;
            _authService = authService;
            LanguageService = languageService;

            RefreshCommand = new RelayCommand(Refresh);
            SaveCommand = new RelayCommand(Save);
            UpdateCommand = new RelayCommand(Update);
            AddIrregularCommand = new RelayCommand(AddIrregular);
            CreateOperationDayCommand = new RelayCommand<FreeDaySlot>(CreateOperationDay);
            DeleteOperationDayCommand = new RelayCommand<IOperationDay>(DeleteOperationDay);
            PrintOperationDayCommand = new RelayCommand<IOperationDay>(PrintOperationDay);
            MakeSlotsCommand = new RelayCommand(MakeSlots);
            ChangeSlotTypeCommand = new RelayCommand<OperationSlot>(ChangeSlotType);
            EditOperationCommand = new RelayCommand<OperationSlot>(EditOperation);
            DeleteOperationCommand = new RelayCommand<OperationSlot>(DeleteOperation);
            SelectPatientCommand = new RelayCommand<IOperation>(SelectPatient);

            MonthsToAdd = 3;
        }

        /// <summary>
        /// Builds design-time data only; no repositories, services or commands are set, so only the
        /// display properties are usable.
        /// </summary>
        public OperationPlanningVM()
        {
            GenerateTestData();
        }

        /// <summary>
        /// Runs LoadDoctors first, because the schemata query needs the chosen Doctor's Id; with no
        /// active doctor it stops there and _schemata stays null.
        /// </summary>
        public override async Task LoadData()
        {
            await LoadDoctors();
            if (Doctor == null) return;
            _schemata = (await _agendaRepository.GetOperationSchemataForUser(Doctor.Id)).ToList();
        }

        private async Task LoadDoctors()
        {
            IEnumerable<IDoctor> doctors = await _userRepository.GetAllActive<IDoctor>();
            Doctors = doctors.OrderBy(x => x.Token);
            // The authenticated user is taken when it is among the active doctors; otherwise the
            // first doctor by Token is taken, and with no doctors at all Doctor becomes null.
            Doctor = Doctors.FirstOrDefault(x => x.Id == _authService.AuthenticatedUser.Id) ?? Doctors.FirstOrDefault();
        }

        /// <summary>
        /// Rebuilds the whole date list from storage. As an async void method it reports its own
        /// errors through the loading error window, since no caller can observe them.
        /// </summary>
        private async void Refresh()
        {
            try
            {
                // Without a doctor the list is emptied rather than left showing the previous
                // doctor's days.
                if (Doctor == null)
                {
                    OperationDates = new ObservableCollection<IDateEntry>();
                    return;
                }
                _days = (await _agendaRepository.GetOperationDaysForUser(Doctor.Id)).ToList();
                _schemata = (await _agendaRepository.GetOperationSchemataForUser(Doctor.Id)).ToList();

                var list = new List<IDateEntry>();

                var date = _dateProvider.Today;
                // Example: with today on 15 March and MonthsToAdd 3, the loop covers 15 March
                // through 15 June inclusive.
                DateTime until = _dateProvider.Today.AddMonths(MonthsToAdd);

                // Starting at 0 means the first date always gets a label. In the example, labels
                // are dated 15 March, 1 April, 1 May and 1 June.
                int month = 0;
                while (date <= until)
                {
                    if (month != date.Month)
                    {
                        list.Add(new DateLabel() { Date = date });
                    }

                    // Stored days are matched to the loop date by exact DateTime equality.
                    IOperationDay day = _days.FirstOrDefault(x => x.Date == date);

                    // The cast requires WeekDayType's numeric values to line up with DayOfWeek. A
                    // date with neither a stored day nor a matching schema adds no entry at all.
                    if (day == null && _schemata.Any(x => (DayOfWeek)x.WeekDayType == date.DayOfWeek))
                    {
                        list.Add(new FreeDaySlot() { Date = date });
                    }
                    else if (day != null)
                    {
                        list.Add(DateEntryFactory.Convert(day, _schemata));
                    }

                    month = date.Month;
                    date = date.AddDays(1);
                }

                // The collection is replaced as a whole, so the setter notifies both
                // OperationDates and SelectedOperationDaySlot once.
                OperationDates = new ObservableCollection<IDateEntry>(list);

                OperationDaySlot daySlot;

                // After Update, the day saved under _preselectedId is searched for. Otherwise the
                // first entry that carries an operation day is chosen.
                if (_preselectedId.HasValue)
                {
                    daySlot = OperationDates.OfType<OperationDaySlot>()
                                            .FirstOrDefault(
                                                x =>
                                                x.OperationDay != null && x.OperationDay.Id == _preselectedId.Value);
                }
                else
                {
                    daySlot = OperationDates.OfType<OperationDaySlot>().FirstOrDefault(x => x.OperationDay != null);
                }

                // MakeSlots is called directly, so the slots match the chosen day. When no
                // operation day exists, the earlier selection and slots stay as they were.
                if (daySlot != null)
                {
                    SelectedOperationDay = daySlot.OperationDay;
                    MakeSlots();
                }
            }
            catch (Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e, LogLevel.Warn);
            }
        }

        /// <summary>
        /// Rebuilds Slots for the selected day from its operations through SlotFactory. It is
        /// called after a refresh and after an operation is edited.
        /// </summary>
        private void MakeSlots()
        {
            try
            {
                if (SelectedOperationDay == null)
                    return;

                // A day whose Operations is null is handled as a day with no operations.
                IEnumerable<IOperation> operations = SelectedOperationDay.Operations ?? new List<IOperation>();

                Slots = new ObservableCollection<OperationSlot>(SlotFactory.MakeSlots(operations.ToList(),
                                                                                       SelectedOperationDay));
            }
            catch (Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e, LogLevel.Warn);
            }
        }

        /// <summary>
        /// Persists all pending additions and removals, then leaves for the agenda view. If
        /// validation or saving fails, the user stays on this screen.
        /// </summary>
        private async void Save()
        {
            if (!ValidateAll())
                return;

            try
            {
                IsBusy = true;

                await _agendaRepository.Save();

                NavigationService.ToAgenda();
            }
            catch (Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e, LogLevel.Warn);
            }
            finally
            {
                // Cleared in finally so that a failed save does not leave the view busy.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Persists like Save but stays on the screen and reloads it.
        /// </summary>
        private async void Update()
        {
            if (!ValidateAll())
                return;

            try
            {
                IsBusy = true;

                await _agendaRepository.Save();

                // Refresh is async void and is not awaited, so it keeps running after this
                // method's finally has already cleared IsBusy.
                _preselectedId = SelectedOperationDay?.Id;
                Refresh();
            }
            catch (Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e, LogLevel.Warn);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Checks the selected day first, then every operation day in the list together with its
        /// operations. It stops at the first failure.
        /// </summary>
        private bool ValidateAll()
        {
            if (SelectedOperationDay != null)
            {
                if (!SelectedOperationDay.Validate(ChildWindowService))
                {
                    return false;
                }
            }

            foreach (OperationDaySlot day in OperationDates.OfType<OperationDaySlot>())
            {
                if (!day.OperationDay.Validate(ChildWindowService))
                {
                    // An invalid day is made the selected day, which moves the slot view to it. An
                    // invalid operation leaves the selection unchanged.
                    SelectedOperationDay = day.OperationDay;
                    return false;
                }

                if (day.OperationDay.Operations != null && day.OperationDay.Operations.Any(operation => !operation.Validate(ChildWindowService)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds an operation day on a date the user picks, which need not fall on a planned
        /// weekday.
        /// </summary>
        private async void AddIrregular()
        {
            DateTime? date = await ChildWindowService.GetDateTime();

            if (!date.HasValue)
                return;

            IOperationDay day;
            bool replaceExisting;

            // If a schema covers the picked weekday, that schema is used, and any entry already
            // dated that day, such as a FreeDaySlot, is removed first. Otherwise the first schema
            // is used, and nothing is removed.
            if (_schemata.Any(x => (DayOfWeek)x.WeekDayType == date.Value.DayOfWeek))
            {
                day = _agendaBusinessEngine.CreateOperationDayOnDate(date.Value, _schemata.First(x => (DayOfWeek)x.WeekDayType == date.Value.DayOfWeek), Doctor);
                replaceExisting = true;
            }
            else
            {
                day = _agendaBusinessEngine.CreateOperationDayOnDate(date.Value, _schemata.First(), Doctor);
                replaceExisting = false;
            }

            if (replaceExisting)
            {
                IDateEntry freeDateEntry = OperationDates.FirstOrDefault(x => x.Date == date);

                if (freeDateEntry != null)
                {
                    OperationDates.Remove(freeDateEntry);
                }
            }

            IDateEntry operationDayEntry = DateEntryFactory.Convert(day, _schemata);
            // The new entry goes before the first entry with a later date. When there is none,
            // IndexOf(null) returns -1 and the entry is added at the end.
            var indexOfNextEntry = OperationDates.IndexOf(OperationDates.FirstOrDefault(x => x.Date > date));
            OperationDates.Insert(indexOfNextEntry < 0 ? OperationDates.Count : indexOfNextEntry, operationDayEntry);

            // The day is only registered with the repository here; it is written to storage by the
            // next Save or Update.
            _agendaRepository.Add(day);
            SelectedOperationDay = day;
        }

        /// <summary>
        /// The command passes a FreeDaySlot, but the parameter is typed IDateEntry, so any other
        /// kind of entry is ignored after the cast.
        /// </summary>
        private async void CreateOperationDay(IDateEntry entry)
        {
            var freeSlot = entry as FreeDaySlot;

            if (freeSlot == null)
                return;

            if (Doctor == null)
                return;

            bool result = await ChildWindowService.ShowYesNoWindowAsync(Strings.CreateOperationDay,
                                                                       "Möchten einen neuen Operationstag erstellen?");

            if (!result)
                return;


            // First cannot miss here for slots built by Refresh, because a FreeDaySlot is only
            // made for a weekday that some schema covers.
            IOperationPlanningSchema schema =
                _schemata.First(x => (DayOfWeek)x.WeekDayType == freeSlot.Date.DayOfWeek);

            IOperationDay day = _agendaBusinessEngine.CreateOperationDayOnDate(freeSlot.Date, schema, Doctor);

            IDateEntry newEntry = DateEntryFactory.Convert(day, _schemata);

            // The new entry replaces the free placeholder at the same index, which keeps the list
            // in date order without searching.
            int index = OperationDates.IndexOf(entry);

            OperationDates.RemoveAt(index);
            OperationDates.Insert(index, newEntry);

            _agendaRepository.Add(day);
            SelectedOperationDay = day;
        }

        /// <summary>
        /// Asks for confirmation before it checks the argument. It then turns the day's list entry
        /// back into a free placeholder at the same position.
        /// </summary>
        private async void DeleteOperationDay(IOperationDay day)
        {
            bool result = await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyDelete,
                                                                        Strings.ReallyDeleteMessage);

            if (!result)
                return;

            if (day == null)
                return;

            // The entry is found by reference, so a day that is not shown in the list is neither
            // removed nor marked for deletion.
            OperationDaySlot daySlot = OperationDates.OfType<OperationDaySlot>().FirstOrDefault(x => x.OperationDay == day);

            if (daySlot == null)
                return;

            _agendaRepository.Remove(day);

            int index = OperationDates.IndexOf(daySlot);

            OperationDates.RemoveAt(index);
            OperationDates.Insert(index, new FreeDaySlot() { Date = day.Date });

            // Clearing the selection makes MakeSlots return early until another day is chosen.
            SelectedOperationDay = null;
        }

        /// <summary>
        /// The day's operation agenda is written from its template and opened as the other
        /// generated documents are.
        /// </summary>
        private async void PrintOperationDay(IOperationDay day)
        {
            try
            {
                IsBusy = true;

                string path = await new OpAgendaDocument(day).CreateSpecialDocument(_reportingRepository, LanguageService);

                // The generated file at the returned path is opened through the office suite
                // handler taken from the Ninject container.
                BelvinixInject.Get<IOfficeSuiteHandler>().OpenFileFaF(new FileInfo(path));
            }
            catch (Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e, LogLevel.Warn);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Each click moves the slot one step around a cycle: empty, then a patient operation, then
        /// a free patient, then a pause, then empty again. Any other operation without a patient, such as
        /// the day's empty placeholder, becomes the patient operation. Both take the patient in
        /// _patientRepository.SelectedPatientId.
        /// </summary>
        private async void ChangeSlotType(OperationSlot slot)
        {
            try
            {
                if (slot == null)
                    return;

                if (SelectedOperationDay == null)
                    return;

                IsBusy = true;

                // Empty → patient operation: it runs from the slot's time for one interval, so a
                // slot at 08:00 with Interval 30 gets 08:00–08:30.
                if (slot.Operation == null)
                {
                    IOperationDay day = SelectedOperationDay;
                    IPatient patient = await _agendaRepository.Get<IPatient>(_patientRepository.SelectedPatientId);
                    TimeSpan startTime = slot.Time;
                    TimeSpan endTime = slot.Time.Add(TimeSpan.FromMinutes(slot.Interval));

                    slot.Operation = _agendaBusinessEngine.CreatePatientOperation(day, patient, startTime, endTime);
                    _agendaRepository.Add(slot.Operation);

                    // Added both to the repository, for saving, and to the day, so that a later
                    // MakeSlots still shows it.
                    SelectedOperationDay.AddOperation(slot.Operation);
                }
                else if (slot.Operation.IsPause)
                {
                    // Pause → empty: the operation is marked for removal and detached from both
                    // the day and the slot.
                    slot.Operation.IsPause = false;
                    _agendaRepository.Remove(slot.Operation);

                    SelectedOperationDay.RemoveOperation(slot.Operation);
                    slot.Operation = null;
                }
                else if (slot.Operation.IsFreePatient)
                {
                    // Free patient → pause.
                    slot.Operation.IsFreePatient = false;
                    slot.Operation.IsPause = true;
                }
                else if (slot.Operation.Patient == null)
                {
                    // The day's empty placeholder at this time takes the patient, so the slot
                    // keeps a single operation.
                    IPatient patient = await _agendaRepository.Get<IPatient>(_patientRepository.SelectedPatientId);

                    slot.Operation.Patient = patient;
                    slot.Operation.PatientId = patient.Id;
                }
                else
                {
                    // Patient operation → free patient: the patient is cleared, both the object
                    // and its Id.
                    slot.Operation.IsFreePatient = true;
                    slot.Operation.Patient = null;
                    slot.Operation.PatientId = null;
                }

                // The slot objects were changed in place. Since the setter ignores the same
                // reference, Slots is set to null and back to force two change notifications that
                // redraw the list.
                ObservableCollection<OperationSlot> newSlots = Slots;
                Slots = null;
                Slots = newSlots;
            }
            catch (Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e, LogLevel.Warn);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Opens the edit dialog with the day's interval and rebuilds the slots afterwards, because
        /// the dialog may change the operation's times.
        /// </summary>
        private async void EditOperation(OperationSlot slot)
        {
            if (slot?.Operation == null)
                return;

            if (SelectedOperationDay == null)
                return;

            await _agendaChildWindowService.EditOperation(slot.Operation, _patientRepository, _agendaRepository, SelectedOperationDay.Interval);
            MakeSlots();
        }

        /// <summary>
        /// Confirms, then empties the slot. If the slot holds an operation, that operation is
        /// marked for removal and detached from the selected day.
        /// </summary>
        private async void DeleteOperation(OperationSlot slot)
        {
            if (slot == null)
                return;

            bool result = await ChildWindowService.ShowReallyDeleteWindowAsync();

            if (!result)
                return;

            if (slot.Operation != null)
            {
                _agendaRepository.Remove(slot.Operation);
                SelectedOperationDay?.RemoveOperation(slot.Operation);
            }

            slot.Operation = null;

            // Same null-and-back reassignment as in ChangeSlotType, to redraw slots that were
            // changed in place.
            ObservableCollection<OperationSlot> newSlots = Slots;
            Slots = null;
            Slots = newSlots;
        }

        /// <summary>
        /// Lets the user pick a patient for an operation. A cancelled search returns no Id and
        /// leaves the operation unchanged.
        /// </summary>
        private async void SelectPatient(IOperation operation)
        {
            if (operation == null)
                return;

            int? selectedPatientId =
                await _patientChildWindowService.ShowPatientSearch();

            if (!selectedPatientId.HasValue)
                return;

            int patientId = selectedPatientId.Value;
            IPatient patient = await _agendaRepository.Get<IPatient>(patientId);

            // Both the patient object and its Id are set, keeping them consistent until the next
            // Save.
            operation.Patient = patient;
            operation.PatientId = patientId;
        }

        /// <summary>
        /// Fills the display properties with sample days, slots and a German-Swiss language service
        /// built with test builders.
        /// </summary>
        private void GenerateTestData()
        {
            MonthsToAdd = 3;

            var endTime = TimeSpan.Parse("10:00");

            List<IDateEntry> entries = new List<IDateEntry>()
                {
                    new DateLabel() { Date = new DateTime(2015, 5, 1) },
                    new OperationDaySlot()
                        {
                            IsIrregular = false,
                            OperationDay =
                                new OperationDayBuilder().With(x => { x.EndTime = endTime; })
                                                         .WithDate(DateTime.Today.AddDays(1))
                                                         .WithOperations()
                                                         .Get()
                        },
                    new OperationDaySlot()
                        {
                            IsIrregular = true,
                            OperationDay =
                                new OperationDayBuilder().With(x => { x.EndTime = endTime; })
                                                         .WithDate(DateTime.Today.AddDays(2))
                                                         .WithOperations()
                                                         .WithTitle("Für XY!")
                                                         .Get()
                        },
                    new DateLabel() { Date = new DateTime(2015, 6, 1) },
                    new OperationDaySlot()
                        {
                            IsIrregular = false,
                            OperationDay =
                                new OperationDayBuilder().AsHoliday()
                                                         .WithDate(DateTime.Today.AddDays(8))
                                                         .Get()
                        },
                    new OperationDaySlot()
                        {
                            IsIrregular = false,
                            OperationDay =
                                new OperationDayBuilder().WithDate(DateTime.Today.AddDays(1))
                                                         .WithOperations()
                                                         .Get()
                        },
                    new FreeDaySlot() { Date = DateTime.Today.AddDays(15) },
                    new FreeDaySlot() { Date = DateTime.Today.AddDays(22) },
                    new HolidaySlot()
                        {
                            Date = DateTime.Today.AddDays(29),
                            Title = "Mariä Empfängnis"
                        },
                };

            OperationDates = new ObservableCollection<IDateEntry>(entries);

            // The first OperationDaySlot's day is selected, and its StartTime and Interval
            // position the sample slots below.
            SelectedOperationDay = OperationDates.OfType<OperationDaySlot>().First().OperationDay;

            Belvinix.Common.Language.LanguageService languageService = new Belvinix.Common.Language.LanguageService();
            languageService.ChangeLanguage("de-CH");

            LanguageService = languageService;

            // Starts at 2 because the first slot has Height 2. With start 08:00 and Interval 15,
            // the slots fall at 08:00, 08:30, 08:45, 09:00, 09:15, 09:30 and 09:45.
            int i = 2;

            IOperationDay day = SelectedOperationDay;
            TimeSpan start = day.StartTime;

            ObservableCollection<OperationSlot> list = new ObservableCollection<OperationSlot>()
                {
                    new OperationSlot()
                        {
                            Time = start,
                            Operation = new OperationBuilder().WithPatient().Get(),
                            Height = 2,
                        },

                    new OperationSlot()
                        {
                            Time = start.Add(TimeSpan.FromMinutes(day.Interval * i++)),
                            Operation = new OperationBuilder().WithPatient().Get(),
                        },

                    new OperationSlot()
                        {
                            Time = start.Add(TimeSpan.FromMinutes(day.Interval * i++)),
                            Operation = new OperationBuilder().WithFreePatient().Get(),
                        },

                    new OperationSlot()
                        {
                            Time = start.Add(TimeSpan.FromMinutes(day.Interval * i++)),
                            Operation = new OperationBuilder().Pause().Get(),
                        },

                    new OperationSlot()
                        {
                            Time = start.Add(TimeSpan.FromMinutes(day.Interval * i++)),
                            Operation = null,
                        },

                    new OperationSlot()
                        {
                            Time = start.Add(TimeSpan.FromMinutes(day.Interval * i++)),
                            Operation = null,
                        },

                    new OperationSlot()
                        {
                            Time = start.Add(TimeSpan.FromMinutes(day.Interval * i)),
                            Operation = null,
                        },
                };

            Slots = new ObservableCollection<OperationSlot>(list);
        }
    }
}
