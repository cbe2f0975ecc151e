/*
 * Lets a user choose the billing intermediary, pick its settings and edit the list of MediData
 * user folders, then save or reload the server configuration. LoadData fills the intermediary
 * choices, reads the doctors from the cache and then fetches the server configuration through
 * GetConfig. GetConfig keeps the whole configuration in _serverConfig and exposes its accounting
 * part as Config. The Intermediary property is set from whichever sub-config is present. Save
 * writes _serverConfig back and refreshes the cache, while Cancel fetches it again so that unsaved
 * edits are dropped. The user folders are edited in a separate collection and copied into the
 * MediData config only when saving.
 */
using Common.Async;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common;
using Belvinix.Common.Config;
using Belvinix.Common.Config.Accounting;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
	public class OptionsVM : ViewModelBase
	{
		//private fields

		private AccountingServerConfig _config;
		/// <summary>
		/// Choices offered for Intermediary, filled in LoadData with every IntermediaryType value.
		/// </summary>
		private IEnumerable<IntermediaryType> _intermediaries;
		private IntermediaryType _intermediary;
		private IEnumerable<IDoctor> _doctors;
		private ObservableCollection<UserFolder> _userFolders;
		private readonly ICacheRepository _cacheRepository;
		private readonly ISettingsRepository _settingsRepository;
		private RelayCommand _noIntermediaryCommand;
		private RelayCommand _addMediDataUserFolderCommand;
		private RelayCommand<UserFolder> _removeMediDataUserFolderCommand;
		private AsyncRelayCommand _saveCommand;
		private RelayCommand _cancelCommand;
		/// <summary>
		/// Whole configuration from the last GetConfig. Config is taken from its
		/// AccountingConfig.ServerConfig, and Save writes this object rather than Config.
		/// </summary>
		private BelvinixServerConfig _serverConfig;

		//public properties

		public AccountingServerConfig Config
		{
			get
			{
				return this._config;
			}
			set
			{
				if (this._config != value)
				{
					this._config = value;
					this.OnPropertyChanged("Config");
				}
			}
		}

		public IEnumerable<IntermediaryType> Intermediaries
		{
			get
			{
				return this._intermediaries;
			}
			set
			{
				if (this._intermediaries != value)
				{
					this._intermediaries = value;
					this.OnPropertyChanged("Intermediaries");
				}
			}
		}

		/// <summary>
		/// The attribute names IntermediarySwitch with PassValueToMethod set, linking a new value
		/// of this property to that method, which rebuilds the intermediary sub-configs of Config.
		/// </summary>
		[TriggerMethod("IntermediarySwitch", PassValueToMethod = true)]
		public IntermediaryType Intermediary
		{
			get
			{
				return this._intermediary;
			}
			set
			{
				if (this._intermediary != value)
				{
					this._intermediary = value;
					this.OnPropertyChanged("Intermediary");
				}
			}
		}

		public IEnumerable<IDoctor> Doctors
		{
			get
			{
				return this._doctors;
			}
			set
			{
				if (this._doctors != value)
				{
					this._doctors = value;
					this.OnPropertyChanged("Doctors");
				}
			}
		}


		public RelayCommand NoIntermediaryCommand
		{
			get
			{
				return this._noIntermediaryCommand;
			}
			set
			{
				if (this._noIntermediaryCommand != value)
				{
					this._noIntermediaryCommand = value;
					this.OnPropertyChanged("NoIntermediaryCommand");
				}
			}
		}

		public RelayCommand AddMediDataUserFolderCommand
		{
			get
			{
				return this._addMediDataUserFolderCommand;
			}
			set
			{
				if (this._addMediDataUserFolderCommand != value)
				{
					this._addMediDataUserFolderCommand = value;
					this.OnPropertyChanged("AddMediDataUserFolderCommand");
				}
			}
		}

		public RelayCommand<UserFolder> RemoveMediDataUserFolderCommand
		{
			get
			{
				return this._removeMediDataUserFolderCommand;
			}
			set
			{
				if (this._removeMediDataUserFolderCommand != value)
				{
					this._removeMediDataUserFolderCommand = value;
					this.OnPropertyChanged("RemoveMediDataUserFolderCommand");
				}
			}
		}

		public AsyncRelayCommand SaveCommand
		{
			get
			{
				return this._saveCommand;
			}
			set
			{
				if (this._saveCommand != value)
				{
					this._saveCommand = value;
					this.OnPropertyChanged("SaveCommand");
				}
			}
		}

		public RelayCommand CancelCommand
		{
			get
			{
				return this._cancelCommand;
			}
			set
			{
				if (this._cancelCommand != value)
				{
					this._cancelCommand = value;
					this.OnPropertyChanged("CancelCommand");
				}
			}
		}

		public ObservableCollection<UserFolder> UserFolders
		{
			get
			{
				return this._userFolders;
			}
			set
			{
				if (this._userFolders != value)
				{
					this._userFolders = value;
					this.OnPropertyChanged("UserFolders");
				}
			}
		}

		//constructors

		public OptionsVM(ICacheRepository cacheRepository, ISettingsRepository settingsRepository)
		{
			this._cacheRepository = cacheRepository;
			this._settingsRepository = settingsRepository;

			this.NoIntermediaryCommand = new RelayCommand(new Action(this.NoIntermediary));
			this.AddMediDataUserFolderCommand = new RelayCommand(new Action(this.AddMediDataUserFolder));
			this.RemoveMediDataUserFolderCommand = new RelayCommand<UserFolder>(new Action<UserFolder>(this.RemoveMediDataUserFolder));
			this.SaveCommand = new AsyncRelayCommand(new Func<Task>(this.Save));
			this.CancelCommand = new RelayCommand(new Action(this.Cancel));
		}

		public OptionsVM()
		{
			if (this.IsInDesignMode)
			{
				this.GenerateTestData();
			}
		}

		//public methods

		public override async Task LoadData()
		{
			try
			{
				this.Intermediaries = Enumeration.GetAll<IntermediaryType>();
				// GetDoctors sets IsBusy before the awaited GetConfig, and the finally block
				// clears it whether loading succeeds or throws.
				this.GetDoctors();
				await this.GetConfig();
			}
			catch (Exception ex)
			{
				this.ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Normal);
			}
			finally
			{
				this.IsBusy = false;
			}
		}

		//private methods

		private async Task GetConfig()
		{
			BelvinixServerConfig f;

			try
			{
				f = await this._settingsRepository.GetServerConfig();

				this._serverConfig = f;

				AccountingServerConfig accountingServerConfig = this._serverConfig.AccountingConfig.ServerConfig;


				// If both configs are present, Aerztekasse wins. If neither is, Intermediary is
				// reset to Undefined.
				if (accountingServerConfig.AerzteKasseConfig != null)
				{
					// Intermediary is assigned before Config is replaced below, so while these
					// assignments run Config still holds the previous object, which is null on the
					// first load.
					this.Intermediary = IntermediaryType.Aerztekasse;
				}
				else if (accountingServerConfig.MediDataConfig != null)
				{
					this.Intermediary = IntermediaryType.MediData;
					// UserFolders is rebuilt only in this branch, so the other branches leave the
					// previous collection in place.
					this.UserFolders = new ObservableCollection<UserFolder>(accountingServerConfig.MediDataConfig.UserFolders);
				}
				else
				{
					this.Intermediary = IntermediaryType.Undefined;
				}

				this.Config = accountingServerConfig;
			}
			catch (Exception ex)
			{
				// The error is shown and not rethrown, so LoadData and Cancel go on to their
				// finally blocks and Config keeps its previous value.
				this.ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Normal);
			}
		}

		private void GetDoctors()
		{
			this.IsBusy = true;

			// Keeps only active doctors who may send invoices, ordered by Token. ToList takes a
			// snapshot, so later changes to AllUsers do not show up here.
			this.Doctors = (from x in this._cacheRepository.AllUsers.OfType<IDoctor>()
							   where ((IUser)x).IsInactive == false && x.CanSendInvoices == true
							   orderby ((IUser)x).Token
							   select x).ToList();
		}

		private void NoIntermediary()
		{
			// While Config is still null, before a load or after a failed one, the command does
			// nothing.
			if (this.Config != null)
			{
				this.Config.MediDataConfig = null;
				this.Config.AerzteKasseConfig = null;
				this.Intermediary = IntermediaryType.Undefined;
			}
		}

		private void AddMediDataUserFolder()
		{
			this.UserFolders.Add(new UserFolder());
		}

		private void RemoveMediDataUserFolder(UserFolder folder)
		{
			// The Contains check turns removing a folder that is not in the list into a no-op.
			if (this.UserFolders.Contains(folder))
			{
				this.UserFolders.Remove(folder);
			}
		}

		private async Task Save()
		{
			try
			{
				this.IsBusy = true;

				// Folder edits live only in UserFolders until this copy. They are stored only when
				// MediData is the active intermediary.
				if (this.Config.MediDataConfig != null)
				{
					this.Config.MediDataConfig.UserFolders = this.UserFolders.ToList();
				}

				await this._settingsRepository.SaveServerConfig(this._serverConfig);
				// The cache is refreshed only after the save succeeds. If saving throws, this step
				// is skipped and the error window is shown.
				await this._cacheRepository.UpdateCache();
			}
			catch (Exception ex)
			{
				this.ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Normal);
			}
			finally
			{
				this.IsBusy = false;
			}
		}

		/// <summary>
		/// Replaces Config, Intermediary and, for MediData, UserFolders with what the repository
		/// now returns, which discards unsaved edits. Because it is async void, the command does
		/// not wait for it to finish.
		/// </summary>
		private async void Cancel()
		{
			try
			{
				this.IsBusy = true;
				await this.GetConfig();
			}
			catch (Exception ex)
			{
				this.ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Normal);
			}
			finally
			{
				this.IsBusy = false;
			}
		}

		/// <summary>
		/// Reached through the attribute on Intermediary. A sub-config is created only when the
		/// chosen one is missing, so picking MediData while MediDataConfig exists keeps its
		/// folders. Going from MediData to Aerztekasse drops the MediData settings, and going back
		/// starts with an empty folder list.
		/// </summary>
		private void IntermediarySwitch(IntermediaryType value)
		{
			if (this.Config != null)
			{
				if (value == IntermediaryType.Undefined)
				{
					this.Config.AerzteKasseConfig = null;
					this.Config.MediDataConfig = null;
				}
				else if (value == IntermediaryType.MediData && this.Config.MediDataConfig == null)
				{
					this.Config.AerzteKasseConfig = null;
					this.Config.MediDataConfig = new MediDataConfig();
					this.UserFolders = new ObservableCollection<UserFolder>();
				}
				else if (value == IntermediaryType.Aerztekasse && this.Config.AerzteKasseConfig == null)
				{
					this.Config.AerzteKasseConfig = new AerzteKasseConfig();
					this.Config.MediDataConfig = null;
				}
			}
		}

		private void GenerateTestData()
		{
		}
	}
}
