/*
 * Backs a password dialog for the statistics screen. Login checks the entered password for the
 * doctor id given at construction and stores the answer in Result, while Cancel sets DoCancel.
 * Both then raise a close request: true after a login attempt and false after a cancel.
 */
using System;
using System.Threading.Tasks;
using Common.Async;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class StatisticsPasswordVM : ViewModelBase
    {
        public string Password
        {
            get { return _password; }
            set
            { 
                if (string.Equals(_password, value, StringComparison.Ordinal))
                    return;
                _password = value;
                OnPropertyChanged();
            }
        }
        private string _password;

        /// <summary>
        /// Result has meaning only after Login, and it is false when the check throws.
        /// </summary>
        public bool Result
        {
            get { return _result; }
            set
            { 
                if (_result == value)
                    return;
                _result = value;
                OnPropertyChanged();
            }
        }
        private bool _result;

        public bool DoCancel
        {
            get { return _doCancel; }
            set
            { 
                if (_doCancel == value)
                    return;
                _doCancel = value;
                OnPropertyChanged();
            }
        }
        private bool _doCancel;

        public AsyncRelayCommand LoginCommand
        {
            get { return _loginCommand; }
            set
            { 
                if (_loginCommand == value)
                    return;
                _loginCommand = value;
                OnPropertyChanged();
            }
        }
        private AsyncRelayCommand _loginCommand; 

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            { 
                if (_cancelCommand == value)
                    return;
                _cancelCommand = value;
                OnPropertyChanged();
            }
        }
        private RelayCommand _cancelCommand;

        private readonly IUserRepository _userRepository;

        /// <summary>
        /// The id whose statistics password is checked; it is fixed for the dialog's lifetime.
        /// </summary>
        private readonly int _doctorId;

        [Inject]
        public StatisticsPasswordVM(int doctorId, IUserRepository userRepository)
        {
            _doctorId = doctorId; 
            _userRepository = userRepository;

            LoginCommand = new AsyncRelayCommand(Login);
            CancelCommand = new RelayCommand(Cancel);
        }


        /// <summary>
        /// This constructor only sets a sample password and creates no commands or repository, so
        /// Login cannot run on this instance.
        /// </summary>
        public StatisticsPasswordVM()
        {
            GenerateTestData();
        } 

        /// <summary>
        /// Nothing needs loading, because the dialog works from its constructor arguments.
        /// </summary>
        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        private async Task Login()
        {
            try
            {
                // The close request carries true whether or not the password matched, so a match
                // can be told from a mismatch only through Result.
                Result = await _userRepository.CheckStatisticsPassowrd(_doctorId, Password);
                OnCloseRequested(true);
            }
            catch (Exception ex)
            {
                // A failed check is reported and treated as a wrong password; it still closes with
                // true, which keeps it apart from a cancel.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error); 
                Result = false;
                OnCloseRequested(true);
            }
        }

        private void Cancel()
        {
            // DoCancel is set before the close request, so a handler reacting to the close can
            // already read it.
            DoCancel = true;
            OnCloseRequested(false);
        }

        private void GenerateTestData()
        {
            Password = "1334"; 
        } 
    }
}
