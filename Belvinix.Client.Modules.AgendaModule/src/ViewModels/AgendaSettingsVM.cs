using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Agenda;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Ninject;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Belvinix.Common.ViewModel;
using Moq;
using Common.Enums;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    /// <summary>
    /// View model to manage the settings for the agenda.
    /// </summary>
    public class AgendaSettingsVM : ViewModelBase
    {
        /// <summary>
        /// View model to manage the settings for the agenda.
        /// </summary>
        [Inject]
        public AgendaSettingsVM(IAgendaRepository agendaRepository, ILanguageService languageService, ISettingsRepository settingsRepository)
        {
            this._settingsRepository = settingsRepository;
            _agendaRepository = agendaRepository;
            LanguageService = languageService;
            SaveCommand = new RelayCommand(Save);
            ResetCommand = new RelayCommand(Reset);
        }

        /// <summary>
        /// Constructor for design purposes.
        /// </summary>
        public AgendaSettingsVM()
        {
            GenerateTestData();
        }

        #region Properties

        private AgendaConfig _settings;
        private readonly IAgendaRepository _agendaRepository;
        private readonly ISettingsRepository _settingsRepository;
        private ILanguageService _languageService;
        private RelayCommand _saveCommand;
        private RelayCommand _resetCommand;

        /// <summary>
        /// Gets the <see cref="AgendaConfig"/>.
        /// </summary>
        /// <value>The <see cref="AgendaConfig"/>.</value>
        public AgendaConfig Settings
        {
            get { return _settings; }
            set
            {
                if (this._settings == value)
                {
                    return;
                }

                _settings = value;
                this.OnPropertyChanged("Settings");
            }
        }

        /// <summary>
        /// Gets the <see cref="ILanguageService"/>.
        /// </summary>
        /// <value>The <see cref="ILanguageService"/>.</value>
        public ILanguageService LanguageService
        {
            get { return _languageService; }
            private set
            {
                if (_languageService == value)
                {
                    return;
                }

                _languageService = value;
                OnPropertyChanged("LanguageService");
            }
        }

        /// <summary>
        /// Gets or sets the command for saving the settings.
        /// </summary>
        /// <value>The save command.</value>
        public RelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (this._saveCommand == value)
                {
                    return;
                }

                _saveCommand = value;
                this.OnPropertyChanged("SaveCommand");
            }
        }

        /// <summary>
        /// Gets or sets the command for resetting the settings.
        /// </summary>
        /// <value>The reset command.</value>
        public RelayCommand ResetCommand
        {
            get
            {
                return _resetCommand;
            }
            set
            {
                if (this._resetCommand == value)
                {
                    return;
                }

                _resetCommand = value;
                this.OnPropertyChanged("ResetCommand");
            }
        }

        #endregion

        public override async Task LoadData()
        {
            IsBusy = true;
            try
            {
                BelvinixServerConfig cfg = await _settingsRepository.GetServerConfig();
                // The whole agenda section of the server configuration is bound here, so edits in
                // the view change this object until it is saved or reloaded.
                Settings = cfg.AgendaConfig;
            }
            catch (Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        private async void Save()
        {
            try
            {
                // The server configuration is fetched again rather than cached, so only the agenda
                // section is replaced and the other sections keep the server's current values.
                BelvinixServerConfig cfg = await _settingsRepository.GetServerConfig();
                cfg.AgendaConfig = Settings;
                // Any failure in fetching or saving is shown as a saving error; the settings stay
                // as edited, so the user can try again.
                await _settingsRepository.SaveServerConfig(cfg);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowSavingErrorWindow(ex);
            }
            finally
            {
                // IsBusy is cleared here although Save never sets it, so the busy state is only
                // ever turned off by this method.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Discards the pending changes after confirmation.
        /// </summary>
        private async void Reset()
        {
            bool result = await ChildWindowService.ShowResetYesNoWindowAsync();

            if (result)
            {
                _agendaRepository.Cancel();
                // The edits live in the shown AgendaConfig, so it is read again from the server
                // configuration.
                await LoadData();
            }
        }

        /// <summary>
        /// Generates test data.
        /// </summary>
        private void GenerateTestData()
        {
            // Design-time values: a 07:00 to 20:00 day with a 10-unit interval and a default
            // length of 2.
            Settings = new AgendaConfig
            {
                DefaultLength = 2,
                StartTime = TimeSpan.Parse("07:00"),
                EndTime = TimeSpan.Parse("20:00"),
                Interval = 10
            };

            // The mocked language service answers CurrentLanguage with Swiss German, so the
            // designer formats dates and times with that culture.
            var langServ = new Mock<ILanguageService>();
            LanguageService = langServ.Object;
            langServ.Setup(x => x.CurrentLanguage).Returns(new CultureInfo("de-CH"));
        }
    }
}
