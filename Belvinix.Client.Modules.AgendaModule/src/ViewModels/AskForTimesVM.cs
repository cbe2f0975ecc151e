/*
 * Collects a start time, an end time and an interval for a dialog, prefilled from the server's
 * agenda configuration when LoadData runs. Print checks that start is not after end, stores the
 * pair in Result and asks to close with true, while Cancel asks to close with false and leaves
 * Result untouched. The parameterless constructor serves the designer, filling sample values and a
 * mocked language service instead of using repositories.
 */
using System;
using System.Threading.Tasks;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Modules.AgendaModule.Tools;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using Moq;
using Ninject;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    public class AskForTimesVM : ViewModelBase
    {
        private readonly IAgendaRepository _agendaRepository;
        private readonly ISettingsRepository _settingsRepository;
        private IAgendaGlobalSetting _settings;
        private TimeSpan _startTime;
        private TimeSpan _endTime;
        private TimeSpan _interval;
        /// <summary>
        /// Assigned only by Print, and only after the start and end times pass the ordering check.
        /// </summary>
        private StartAndEndTime _result;
        private ILanguageService _languageService;
        private RelayCommand _printCommand;
        private RelayCommand _cancelCommand;

        /// <summary>
        /// The main constructor is needed for Ninject
        /// </summary>
        [Inject]
        // ReSharper disable once UnusedMember.Global
        public AskForTimesVM(IAgendaRepository agendaRepository, ILanguageService languageService, ISettingsRepository settingsRepository)
        {
            // Set through the property rather than the field so bound views receive a change
            // notification.
            LanguageService = languageService;

            // Initialize variables & commands
            _agendaRepository = agendaRepository;
            _settingsRepository = settingsRepository;
            // RelayCommand is built without a can-execute predicate, so both buttons stay enabled
            // at all times.
            PrintCommand = new RelayCommand(Print);
            CancelCommand = new RelayCommand(Cancel);
        }

        /// <summary>
        /// This contructor is needed for design time data
        /// </summary>
        public AskForTimesVM()
        {
            PrintCommand = new RelayCommand(Print);
            CancelCommand = new RelayCommand(Cancel);

            // Outside design mode this constructor leaves both repositories unset, so LoadData
            // needs the injected constructor to reach the settings.
            if (IsInDesignMode)
            {
                GenerateTestData();
            }
        }

        public IAgendaGlobalSetting Settings
        {
            get { return _settings; }
            set
            {
                // Each setter returns early on an equal value so PropertyChanged fires only on a
                // real change.
                if (_settings == value) return;

                _settings = value;
                OnPropertyChanged(nameof(Settings));
            }
        }

        public TimeSpan StartTime
        {
            get { return _startTime; }
            set
            {
                // Static TimeSpan.Equals compares tick counts, so 07:00 parsed twice counts as
                // unchanged.
                if (TimeSpan.Equals(_startTime, value)) return;

                _startTime = value;
                OnPropertyChanged(nameof(StartTime));
            }
        }

        public TimeSpan EndTime
        {
            get { return _endTime; }
            set
            {
                if (TimeSpan.Equals(_endTime, value)) return;

                _endTime = value;
                OnPropertyChanged(nameof(EndTime));
            }
        }


        public TimeSpan Interval
        {
            get { return _interval; }
            set
            {
                if (TimeSpan.Equals(_interval, value)) return;

                _interval = value;
                OnPropertyChanged(nameof(Interval));
            }
        }

        public StartAndEndTime Result
        {
            get { return _result; }
            set
            {
                if (_result == value) return;

                _result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        public ILanguageService LanguageService
        {
            get { return _languageService; }
            set
            {
                if (_languageService == value) return;

                _languageService = value;
                OnPropertyChanged(nameof(LanguageService));
            }
        }

        public RelayCommand PrintCommand
        {
            get { return _printCommand; }
            set
            {
                if (_printCommand == value) return;

                _printCommand = value;
                OnPropertyChanged(nameof(PrintCommand));
            }
        }

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                if (_cancelCommand == value) return;

                _cancelCommand = value;
                OnPropertyChanged(nameof(CancelCommand));
            }
        }

        /// <summary>
        /// IsBusy covers the whole fetch; any exception from GetSettings is shown in a loading
        /// error window, and finally clears IsBusy on both success and failure.
        /// </summary>
        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;

                #region Fetch Global Settings

                await GetSettings();

                #endregion
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }


        #region Async Data Fetch Methods

        private async Task GetSettings()
        {
            var settings = await _settingsRepository.GetServerConfig();

            // Settings is assigned before the times are copied, because the next lines read from
            // the Settings property rather than from the local result.
            Settings = settings.AgendaConfig;

            StartTime = Settings.StartTime;
            EndTime = Settings.EndTime;
            // The configured interval is a whole number of minutes, so a value of 10 becomes
            // 00:10:00.
            Interval = new TimeSpan(0, Settings.Interval, 0);
        }

        #endregion

        /// <summary>
        /// Check the start or end times and create the StartAndEndTime
        /// </summary>
        private void Print()
        {
            // Equal times pass the check: 07:00 to 07:00 is accepted, while a start of 19:00 with
            // an end of 07:00 shows the error message and the dialog stays open.
            if (StartTime <= EndTime)
            {
                Result = new StartAndEndTime { StartTime = StartTime, EndTime = EndTime };
                // Passing true marks the dialog as accepted; Result is set first so it is ready
                // once closing is requested.
                base.OnCloseRequested(true);
            }
            else
            {
                ChildWindowService.ShowMessageWindow(Strings.StartMustBeBeforeEndErrorHeader, Strings.StartMustBeBeforeEndError);
            }
        }

        private void Cancel()
        {
            // Passing false closes the dialog without creating a StartAndEndTime.
            base.OnCloseRequested(false);
        }

        private void GenerateTestData()
        {
            var mockLang = new Mock<ILanguageService>();
            LanguageService = mockLang.Object;
            // The setup is added after Object is taken, which still works because Moq applies
            // setups to the same mock instance.
            mockLang.Setup(x => x.CurrentLanguage).Returns(new System.Globalization.CultureInfo("de-CH"));

            StartTime = TimeSpan.Parse("07:00");
            EndTime = TimeSpan.Parse("19:00");
            // The sample config reuses the times above so Settings and the separate time
            // properties agree in the designer.
            Settings = new Belvinix.Common.Config.Agenda.AgendaConfig
            {
                StartTime = StartTime,
                EndTime = EndTime,
                DefaultLength = 2,
                Interval = 10
            };
            // Mirrors the minutes-to-TimeSpan conversion in GetSettings for the sample interval of
            // 10.
            Interval = new TimeSpan(0, 10, 0);
        }
    }
}
