/*
 * Drives the login window. The constructor applies the culture last used from the cache, restores
 * the PSM name and reads the server address from the config. When no server address is set, the
 * PSM name falls back to the host name and Expand is set to true. Login writes the entered server
 * address to the config and the PSM name to the cache, resolves new auth and cache services from
 * the container and signs in. On success, it builds the cache for the user and opens the main
 * window. Cancel shuts down the whole application.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Config.Client;
using Belvinix.Common.Interfaces;
using Belvinix.Common.Interfaces.Ninject;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.UserModule.ViewModels
{
    /// <summary>
    /// The view model for the login window
    /// </summary>
    public class LoginVM : ViewModelBase
    {
        private readonly IConfigService<BelvinixConfig> _configService;
        private string username;
        private string password;
        private string serverIp;
        private string psmName;
        private bool expand;
        private RelayCommand loginCommand;
        private RelayCommand cancelCommand;
        /// <summary>
        /// Not readonly, because Login replaces both this and _cacheService with freshly resolved
        /// instances.
        /// </summary>
        private IAuthService _authService;
        private ICacheRepository _cacheService;
        private ILanguageService languageService;

        #region Propertys

        public string Username
        {
            get { return username; }
            set
            {
                if (String.Equals(username, value, StringComparison.Ordinal))
                {
                    return;
                }

                username = value;
                OnPropertyChanged(nameof(Username));
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (String.Equals(password, value, StringComparison.Ordinal))
                {
                    return;
                }

                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public string ServerIp
        {
            get { return serverIp; }
            set
            {
                if (String.Equals(serverIp, value, StringComparison.Ordinal))
                {
                    return;
                }

                serverIp = value;
                OnPropertyChanged(nameof(ServerIp));
            }
        }

        public string PsmName
        {
            get { return psmName; }
            set
            {
                if (String.Equals(psmName, value, StringComparison.Ordinal))
                {
                    return;
                }

                psmName = value;
                OnPropertyChanged(nameof(PsmName));
            }
        }


        public bool Expand
        {
            get { return expand; }
            set
            {
                if (expand == value)
                {
                    return;
                }

                expand = value;
                OnPropertyChanged(nameof(Expand));
            }
        }

        public RelayCommand LoginCommand
        {
            get { return loginCommand; }
            set
            {
                if (Equals(loginCommand, value))
                {
                    return;
                }

                loginCommand = value;
                OnPropertyChanged(nameof(LoginCommand));
            }
        }

        public RelayCommand CancelCommand
        {
            get { return cancelCommand; }
            set
            {
                if (Equals(cancelCommand, value))
                {
                    return;
                }

                cancelCommand = value;
                OnPropertyChanged(nameof(CancelCommand));
            }
        }

        public ILanguageService LanguageService
        {
            get { return languageService; }
            set
            {
                if (Equals(languageService, value))
                {
                    return;
                }

                languageService = value;
                OnPropertyChanged(nameof(LanguageService));
            }
        }

        #endregion

        [Inject]
        public LoginVM(ICacheRepository cacheService, IAuthService authService, ILanguageService languageService, IConfigService<BelvinixConfig> configService)
        {
            LanguageService = languageService;
            _cacheService = cacheService;
            _authService = authService;
            _configService = configService;
            LoginCommand = new RelayCommand(Login);
            CancelCommand = new RelayCommand(Cancel);

            var lastUsedCulture = _cacheService.LastUsedCulture;
            // Applied in the constructor, so the culture is in place before the user interacts
            // with the window.
            LanguageService.ChangeLanguage(lastUsedCulture);
            PsmName = _cacheService.PsmMachine;

            ServerIp = _configService.GetConfig().ServerAddress;
            // Whitespace-only addresses also count as unset; in that case the cached PSM name is
            // overwritten with the machine's host name.
            if (string.IsNullOrWhiteSpace(ServerIp))
            {
                PsmName = Dns.GetHostName();
                Expand = true;
            }
        }

        public LoginVM()
        {
            GenerateTestData();
        }

        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The login button actions
        /// </summary>
        private async void Login()
        {
            try
            {
                IsBusy = true;

                // Saved before the login attempt, so the entered address stays in the config even
                // when the login fails.
                var belvinixConfig = _configService.GetConfig();
                belvinixConfig.ServerAddress = ServerIp;
                _configService.SaveConfig(belvinixConfig);

                // Written to the cache instance held before it is re-resolved below.
                _cacheService.PsmMachine = PsmName;
                // reconstruct the dependencies --> the were injected with the val in app.xaml.cs
                // that's why the server ip and password need to be changed before login
                _authService = BelvinixInject.Get<IAuthService>();
                _cacheService = BelvinixInject.Get<ICacheRepository>();

                var loginSuccessfull = await _authService.Login(Username, Password);
                // Cleared after every completed attempt; if Login throws, this line is not reached
                // and Password keeps its value.
                Password = "";

                if (loginSuccessfull)
                {
                    // Uses the cache service resolved above, and finishes building the cache
                    // before the main window is shown.
                    await _cacheService.BuildCache(_authService.AuthenticatedUser.Id);
                    BelvinixInject.Get<IBootstrapper>().ShowMainWindow();
                    OnCloseRequested(true);
                }
                else
                {
                    // On failure the window stays open so the user can try again.
                    await ChildWindowService.ShowErrorWindowAsync(Strings.LoginFailed, Strings.LoginFailedMessage);
                }
            }
            catch (Exception e)
            {
                // Any exception, including config or cache errors, is shown as a loading error;
                // the finally block then clears IsBusy.
                ChildWindowService.ShowLoadingErrorWindow(e);

            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Cancel()
        {
            // Ends the application with exit code 0 rather than just closing this window.
            Application.Current.Shutdown(0);
        }

        private void GenerateTestData()
        {
            // Fixed values for the parameterless constructor, which assigns no services and
            // creates no commands.
            Username = "demo";
            Password = "demodemo";
            ServerIp = "192.168.13.37";
            PsmName = "Super PC";
        }

    }
}
