/*
 * Backs the footer: it shows the signed-in user, keeps four language flags and offers logout and
 * language switching. LoadData and ChangeLanguage both set the flags from the language service's
 * CurrentLanguageString by exact string comparison. As a result, at most one flag is true, and a
 * culture other than the four leaves all four false. Logout asks for confirmation, then awaits the
 * auth service's logout before the bootstrapper from the container shows the login window.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Ninject;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.UserModule.ViewModels
{
    /// <summary>
    /// The view model for the logout button
    /// </summary>
    public class FooterVM : ViewModelBase
    {
        private bool isGerman;
        private bool isFrench;
        private bool isItalian;
        private bool isEnglish;
        /// <summary>
        /// Read once in LoadData; it is not refreshed later, so it shows whoever was signed in when
        /// the footer loaded.
        /// </summary>
        private IUser user;
        private readonly ILanguageService _languageService;
        private readonly IAuthService _authService;
        private RelayCommand logoutCommand;
        private RelayCommand<string> changeLanguageCommand;

        #region Propertys

        public bool IsGerman
        {
            get { return isGerman; }
            set
            {
                if (isGerman == value)
                {
                    return;
                }

                isGerman = value;
                OnPropertyChanged(nameof(IsGerman));
            }
        }

        public bool IsFrench
        {
            get { return isFrench; }
            set
            {
                if (isFrench == value)
                {
                    return;
                }

                isFrench = value;
                OnPropertyChanged(nameof(IsFrench));
            }
        }

        public bool IsItalian
        {
            get { return isItalian; }
            set
            {
                if (isItalian == value)
                {
                    return;
                }

                isItalian = value;
                OnPropertyChanged(nameof(IsItalian));
            }
        }

        public bool IsEnglish
        {
            get { return isEnglish; }
            set
            {
                if (isEnglish == value)
                {
                    return;
                }

                isEnglish = value;
                OnPropertyChanged(nameof(IsEnglish));
            }
        }

        public IUser User
        {
            get { return user; }
            set
            {
                if (Equals(user, value))
                {
                    return;
                }

                user = value;
                OnPropertyChanged(nameof(User));
            }
        }

        public RelayCommand LogoutCommand
        {
            get { return logoutCommand; }
            set
            {
                if (Equals(logoutCommand, value))
                {
                    return;
                }

                logoutCommand = value;
                OnPropertyChanged(nameof(LogoutCommand));
            }
        }

        public RelayCommand<string> ChangeLanguageCommand
        {
            get { return changeLanguageCommand; }
            set
            {
                if (Equals(changeLanguageCommand, value))
                {
                    return;
                }
                changeLanguageCommand = value;
                OnPropertyChanged(nameof(ChangeLanguageCommand));
            }
        }

        #endregion

        /// <summary>
        /// Used by the container; the parameterless constructor below assigns no services and
        /// creates no commands.
        /// </summary>
        [Inject]
        public FooterVM(ILanguageService languageService, IAuthService authService)
        {
            _languageService = languageService;
            _authService = authService;
            LogoutCommand = new RelayCommand(Logout);
            ChangeLanguageCommand = new RelayCommand<string>(ChangeLanguage);
        }

        public FooterVM()
        {
            GenerateTestData();
        }

        public override Task LoadData()
        {
            // For example, "fr-CH" makes IsFrench true and the other three false; the comparison
            // is case-sensitive, so "fr-ch" sets all four to false.
            var currentLanguage = _languageService.CurrentLanguageString;
            IsGerman = currentLanguage == "de-CH";
            IsFrench = currentLanguage == "fr-CH";
            IsItalian = currentLanguage == "it-CH";
            IsEnglish = currentLanguage == "en-GB";
            User = _authService.AuthenticatedUser;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The logout button actions
        /// </summary>
        private async void Logout()
        {
            // Answering no does nothing; the logout finishes before the login window is shown.
            if (await ChildWindowService.ShowYesNoWindowAsync(Strings.ReallyLogOut, Strings.ReallyLogOutMessage))
            {
                await _authService.Logout();
                BelvinixInject.Get<IBootstrapper>().ShowLoginWindow();
            }
        }

        /// <summary>
        /// Public and also bound through ChangeLanguageCommand with a string parameter. After the
        /// change, the flags are set from the language the service reports, not from the argument.
        /// </summary>
        public void ChangeLanguage(string language)
        {
            _languageService.ChangeLanguage(language);
            var currentLanguage = _languageService.CurrentLanguageString;
            IsGerman = currentLanguage == "de-CH";
            IsFrench = currentLanguage == "fr-CH";
            IsItalian = currentLanguage == "it-CH";
            IsEnglish = currentLanguage == "en-GB";
        }

        private void GenerateTestData()
        {
            // Fixed values for the parameterless constructor; the other three flags stay false.
            IsGerman = true;
            User = new TestData.Builders.DoctorBuilder().Get();
        }

    }
}
