/*
 * View model for editing accounting settings: a default setting plus a list of biller-specific
 * settings kept in the server configuration. LoadData reads the server config and the user cache,
 * keeps active doctors and staff for selection, copies the settings into bindable properties and
 * titles each biller setting. Commands add and remove settings locally, reset reloads after
 * confirmation, and save writes both settings into a freshly fetched config and refreshes the
 * cache. A parameterless constructor fills sample data for the designer.
 */
using Common.Async;
using FizzWare.NBuilder;
using Belvinix.Common.ViewModel;
using Belvinix.Common.Config.Accounting;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class UserSettingsVM : ViewModelBase
    {
        #region Properties
        AccountingSetting defaultSetting;
        public AccountingSetting DefaultSetting
        {
            get
            {
                return this.defaultSetting;
            }

            set
            {
                // Assigning the same reference again raises no PropertyChanged; every property
                // below follows this pattern.
                if (this.defaultSetting == value)
                {
                    return;
                }

                this.defaultSetting = value;
                this.OnPropertyChanged("DefaultSetting");
            }
        }

        ObservableCollection<AccountingSetting> customSettings;
        public ObservableCollection<AccountingSetting> CustomSettings
        {
            get
            {
                return this.customSettings;
            }

            set
            {
                if (this.customSettings == value)
                {
                    return;
                }

                this.customSettings = value;
                this.OnPropertyChanged("CustomSettings");
            }
        }

        IEnumerable<IDoctor> doctors;
        public IEnumerable<IDoctor> Doctors
        {
            get
            {
                return this.doctors;
            }

            set
            {
                if (this.doctors == value)
                {
                    return;
                }

                this.doctors = value;
                this.OnPropertyChanged("Doctors");
            }
        }

        IEnumerable<IStaff> staffs;
        public IEnumerable<IStaff> Staffs
        {
            get
            {
                return this.staffs;
            }

            set
            {
                if (this.staffs == value)
                {
                    return;
                }

                this.staffs = value;
                this.OnPropertyChanged("Staffs");
            }
        }

        IEnumerable<DefaultLengthType> lengthTypes;
        public IEnumerable<DefaultLengthType> LengthTypes
        {
            get
            {
                return this.lengthTypes;
            }

            set
            {
                if (this.lengthTypes == value)
                {
                    return;
                }

                this.lengthTypes = value;
                this.OnPropertyChanged("LengthTypes");
            }
        }


        #endregion Properties

        #region Dependecy Injection

        /// <summary>
        /// Both repositories are set only by the injecting constructor; the parameterless one
        /// leaves them null.
        /// </summary>
        readonly ISettingsRepository _settingsRepository;
        readonly ICacheRepository _cacheRepository;

        #endregion Injection

        #region Interaction Logic

        /// <summary>
        /// Save returns a Task, so it sits behind an AsyncRelayCommand while the other commands
        /// wrap plain methods.
        /// </summary>
        AsyncRelayCommand saveCommand;
        public AsyncRelayCommand SaveCommand
        {
            get
            {
                return this.saveCommand;
            }

            set
            {
                if (this.saveCommand == value)
                {
                    return;
                }

                this.saveCommand = value;
                this.OnPropertyChanged("SaveCommand");
            }
        }

        GalaSoft.MvvmLight.Command.RelayCommand resetCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand ResetCommand
        {
            get
            {
                return this.resetCommand;
            }

            set
            {
                if (this.resetCommand == value)
                {
                    return;
                }

                this.resetCommand = value;
                this.OnPropertyChanged("ResetCommand");
            }
        }

        GalaSoft.MvvmLight.Command.RelayCommand addSettingCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand AddSettingCommand
        {
            get
            {
                return this.addSettingCommand;
            }

            set
            {
                if (this.addSettingCommand == value)
                {
                    return;
                }

                this.addSettingCommand = value;
                this.OnPropertyChanged("AddSettingCommand");
            }
        }

        /// <summary>
        /// Receives the setting to remove as the command parameter.
        /// </summary>
        GalaSoft.MvvmLight.Command.RelayCommand<AccountingSetting> removeSettingCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand<AccountingSetting> RemoveSettingCommand
        {
            get
            {
                return this.removeSettingCommand;
            }

            set
            {
                if (this.removeSettingCommand == value)
                {
                    return;
                }

                this.removeSettingCommand = value;
                this.OnPropertyChanged("RemoveSettingCommand");
            }
        }
        #endregion Interaction Logic

        #region Constructors
        public UserSettingsVM(ISettingsRepository settingsRepository, ICacheRepository cacheRepository)
        {
            this._settingsRepository = settingsRepository;
            this._cacheRepository = cacheRepository;
            // Every DefaultLengthType value, loaded once for binding.
            this.LengthTypes = Enumeration.GetAll<DefaultLengthType>();

            this.SaveCommand = new AsyncRelayCommand(this.Save);
            this.ResetCommand = new GalaSoft.MvvmLight.Command.RelayCommand(this.Reset);
            this.AddSettingCommand = new GalaSoft.MvvmLight.Command.RelayCommand(this.AddSetting);
            this.RemoveSettingCommand = new GalaSoft.MvvmLight.Command.RelayCommand<AccountingSetting>(this.RemoveSetting);
        }

        /// <summary>
        /// Assigns no repositories or commands; only in design mode does it fill the properties
        /// with generated sample data.
        /// </summary>
        public UserSettingsVM()
        {
            if (this.IsInDesignMode)
            {
                this.GenerateTestData();
            }
        }

        public override async Task LoadData()
        {
            try
            {
                this.IsBusy = true;
                // The config is awaited before anything is assigned, so a failed fetch leaves the
                // previous values in place and shows the loading error window.
                var serverConfig = await this._settingsRepository.GetServerConfig();

                // Doctors are limited to active ones that can send invoices, staff to active ones;
                // ToList snapshots both so later cache changes don't alter them.
                this.Doctors = this._cacheRepository.AllUsers.OfType<Doctor>().Where(d => !d.IsInactive && d.CanSendInvoices).ToList();
                this.Staffs = this._cacheRepository.AllUsers.OfType<Staff>().Where(d => !d.IsInactive).ToList();
                this.DefaultSetting = serverConfig.AccountingConfig.DefaultAccountingSetting;
                // Copying into a new ObservableCollection means adding and removing settings
                // doesn't touch the config's list until Save.
                this.CustomSettings = new ObservableCollection<AccountingSetting>(serverConfig.AccountingConfig.BillerSpecificSettings);

                // Apply must run after CustomSettings is set.
                this.Apply();
            }
            catch (Exception e)
            {
                this.ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Titles each biller setting with Strings.SettingFor, formatted with the biller's token,
        /// or with ? when no biller is chosen.
        /// </summary>
        private void Apply()
        {
            foreach (var setting in this.CustomSettings)
            {
                setting.Title = string.Format(this.Strings.SettingFor, setting.BillerId.HasValue ? this.GetTokenFromId(setting.BillerId.Value) : "?");
            }
        }

        private string GetTokenFromId(int id)
        {
            // First throws when the id is missing from the cache; during LoadData that ends in the
            // loading error window.
            return this._cacheRepository.AllUsers.First(x => x.Id == id).Token;
        }
        #endregion Constructors

        #region Commands Methods
        private async Task Save()
        {
            // Saving is refused while any custom setting has a null Title; this check runs before
            // IsBusy is set.
            Func<AccountingSetting, bool> checkTitle = a => a.Title != null;
            if (this.CustomSettings.ToList().Select(a => checkTitle(a)).Any(v => !v))
            {
                await this.ChildWindowService.ShowGenericValidationErrorAsync();

                return;
            }

            try
            {
                this.IsBusy = true;
                // The config is fetched again and only the two accounting fields are replaced, so
                // the rest keeps the server's current values.
                var serverConfig = await this._settingsRepository.GetServerConfig();
                
                serverConfig.AccountingConfig.DefaultAccountingSetting = this.DefaultSetting;
                serverConfig.AccountingConfig.BillerSpecificSettings = this.CustomSettings.ToList();
                await this._settingsRepository.SaveServerConfig(serverConfig);

                // The cache is refreshed after a successful save; a failure in fetching, saving or
                // refreshing shows the saving error window.
                await this._cacheRepository.UpdateCache();
            }
            catch (Exception e)
            {
                this.ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// async void because RelayCommand takes a plain Action; LoadData catches its own errors,
        /// so none escape here.
        /// </summary>
        private async void Reset()
        {
            var mbResult = await this.ChildWindowService.ShowResetYesNoWindowAsync();

            if (mbResult)
            {
                // Reloading replaces both settings properties, discarding unsaved edits.
                await this.LoadData();
            }
        }

        private void AddSetting()
        {
            AccountingSetting setting = new AccountingSetting();
            // Adding to the observable collection updates bound views at once; nothing is
            // persisted until Save.
            this.CustomSettings.Add(setting);
        }

        private void RemoveSetting(AccountingSetting setting)
        {
            // Removing a setting not in the list does nothing.
            this.CustomSettings.Remove(setting);
        }
        #endregion Comands Methods

        #region Test Data
        /// <summary>
        /// Builds a default setting, five custom settings using ApplyFromPrevious with a fixed
        /// sample title, and five doctors.
        /// </summary>
        void GenerateTestData()
        {
            this.DefaultSetting = Builder<AccountingSetting>.CreateNew().Build();
            var settings = Builder<AccountingSetting>
                .CreateListOfSize(5)
                .All()
                .With(x => x.DefaultLengthType = DefaultLengthType.ApplyFromPrevious.Value)
                .With(x => x.Title = string.Format(this.Strings.SettingFor, "fm"))
                .Build();
            this.CustomSettings = new ObservableCollection<AccountingSetting>(settings);
            this.Doctors = Builder<Doctor>
                .CreateListOfSize(5)
                .Build();
        }
        #endregion Test Data
    }
}
