/*
 * Collects an old password and a new password typed twice, checks them and, on success, stores a
 * hash of the new password in Hash before asking to close with true. Change runs the checks in a
 * fixed order: an empty new password, then the two new entries not matching, then the old
 * password, which is checked only for an existing user. The constructor's flag decides whether the
 * old password is checked with CheckStatisticsPassowrd or with CheckPassword. Cancel closes with
 * false and leaves Hash untouched, so the caller should read Hash only after a close with true.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces.Ninject;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.UserModule.ViewModels
{
    /// <summary>
    /// Contains the new Password and the corresponding Hash
    /// </summary>
    public class AskPasswordVM : ViewModelBase
    {
        private string oldPasswort;
        private string newPassword1;
        private string newPassword2;
        private bool isNewUser;
        /// <summary>
        /// Set only by Change, immediately before the close request with true; it stays null after
        /// a cancel or a failed check.
        /// </summary>
        private string hash;
        private readonly IUserRepository _userRepository;
        private RelayCommand changeCommand;
        private RelayCommand cancelCommand;
        /// <summary>
        /// Picks which repository check validates OldPassword; it has no effect when IsNewUser is
        /// true, because that path skips the check.
        /// </summary>
        private readonly bool _changeStatisticsPassword;
        private readonly int _userId;


        public string OldPassword
        {
            get { return oldPasswort; }
            set
            {
                // Ordinal comparison is case-sensitive, so a value that differs only in letter
                // case still counts as a change and raises the notification.
                if (string.Equals(oldPasswort, value, StringComparison.Ordinal))
                {
                    return;
                }

                oldPasswort = value;
                OnPropertyChanged(nameof(OldPassword));
            }
        }

        public String NewPassword1
        {
            get { return newPassword1; }
            set
            {
                if (string.Equals(newPassword1, value, StringComparison.Ordinal))
                {
                    return;
                }

                newPassword1 = value;
                OnPropertyChanged(nameof(NewPassword1));
            }
        }

        public String NewPassword2
        {
            get { return newPassword2; }
            set
            {
                if (string.Equals(newPassword2, value, StringComparison.Ordinal))
                {
                    return;
                }

                newPassword2 = value;
                OnPropertyChanged(nameof(NewPassword2));
            }
        }

        public bool IsNewUser
        {
            get { return isNewUser; }
            set
            {
                if (isNewUser == value)
                {
                    return;
                }

                isNewUser = value;
                OnPropertyChanged(nameof(IsNewUser));
            }
        }

        public string Hash
        {
            get { return hash; }
            set
            {
                if (string.Equals(hash, value, StringComparison.Ordinal))
                {
                    return;
                }

                hash = value;
                OnPropertyChanged(nameof(Hash));
            }
        }

        public RelayCommand ChangeCommand
        {
            get { return changeCommand; }
            set
            {
                if (Equals(changeCommand, value))
                {
                    return;
                }

                changeCommand = value;
                OnPropertyChanged(nameof(ChangeCommand));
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

        public AskPasswordVM(int userId, bool changeStatisticsPassword, bool isNewUser, IUserRepository userRepository)
        {
            _userId = userId;
            _changeStatisticsPassword = changeStatisticsPassword;
            _userRepository = userRepository;
            // Goes through the property rather than the field, so the view gets the change
            // notification.
            IsNewUser = isNewUser;
            ChangeCommand = new RelayCommand(Change);
            CancelCommand = new RelayCommand(Cancel);
        }

        /// <summary>
        /// Sets fixed field values only; it creates no commands and assigns no repository.
        /// </summary>
        public AskPasswordVM()
        {
            GenerateTestData();
        }

        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Async void, so every exception must be caught here; failures are shown as saving errors,
        /// and the finally block clears IsBusy on every path.
        /// </summary>
        private async void Change()
        {
            try
            {
                // Whitespace-only input such as "   " is rejected here, before the two entries are
                // compared.
                if (string.IsNullOrWhiteSpace(NewPassword1))
                {
                    ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.EmptyPasswordNotAllowed);
                    return;
                }

                // String != is an ordinal, case-sensitive comparison, so "Secret" and "secret" are
                // reported as a mismatch.
                if (NewPassword1 != NewPassword2)
                {
                    ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.PasswordMissmatch);
                    return;
                }

                // A new user has no old password to verify, so the new one is hashed directly and
                // the dialog closes.
                if (IsNewUser)
                {
                    IsBusy = true;
                    Hash = await _userRepository.Hash(NewPassword1);
                    OnCloseRequested(true);
                    IsBusy = false;
                    return;
                }
                IsBusy = true;
                // The old password is checked against _userId in the store that the flag selects;
                // the result is awaited before any hash is made.
                var oldValidated = _changeStatisticsPassword
                    ? await _userRepository.CheckStatisticsPassowrd(_userId, OldPassword)
                    : await _userRepository.CheckPassword(_userId, OldPassword);
                if (oldValidated)
                {
                    Hash = await _userRepository.Hash(NewPassword1);
                    OnCloseRequested(true);
                }
                else
                {
                    // A wrong old password keeps the dialog open so the user can retry; Hash keeps
                    // its previous value.
                    ChildWindowService.ShowErrorWindow(Strings.InvalidInput, Strings.OldPasswordWrong);
                }

                IsBusy = false;

            }
            catch (Exception e)
            {
                ChildWindowService.ShowSavingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }

        }


        private void Cancel()
        {
            // Passing false tells the caller that no new password was chosen.
            base.OnCloseRequested(false);
        }

        private void GenerateTestData()
        {
            IsNewUser = true;
            OldPassword = "1234";
            NewPassword1 = "123456";
            NewPassword2 = "123456";
        }
    }
}
