/*
 * Collects addendum text for four sections of an existing consultation and appends it to them on
 * save. Save builds one stamp from the current local time and the authenticated user's Token. For
 * each non-blank field, it appends the stamp, the text and a closing separator to the matching
 * consultation property, and leaves blank fields' properties untouched. Cancel writes nothing, and
 * both commands close the dialog, with true or false.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    public class EditDetailVM : ViewModelBase
    {
        private string _subjective;
        private string _objective;
        private string _procedure;
        private string _assessment;

        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;

        private readonly IAuthService _authService;
        /// <summary>
        /// Save changes this object in place; nothing here persists it.
        /// </summary>
        private readonly IOphtConsultation _consultation;


        public string Subjective
        {
            get { return _subjective; }
            set
            {
                // The comparison is ordinal, so a change in case alone counts as a change and
                // raises a notification.
                if (string.Equals(_subjective, value, StringComparison.Ordinal))
                {
                    return;
                }
                _subjective = value;
                OnPropertyChanged(nameof(Subjective));
            }
        }

        public string Objective
        {
            get { return _objective; }
            set
            {
                if (string.Equals(_objective, value, StringComparison.Ordinal))
                {
                    return;
                }
                _objective = value;
                OnPropertyChanged(nameof(Objective));
            }
        }

        public string Procedure
        {
            get { return _procedure; }
            set
            {
                if (string.Equals(_procedure, value, StringComparison.Ordinal))
                {
                    return;
                }
                _procedure = value;
                OnPropertyChanged(nameof(Procedure));
            }
        }

        public string Assessment
        {
            get { return _assessment; }
            set
            {
                if (string.Equals(_assessment, value, StringComparison.Ordinal))
                {
                    return;
                }
                _assessment = value;
                OnPropertyChanged(nameof(Assessment));
            }
        }

        public RelayCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (_saveCommand == value)
                {
                    return;
                }
                _saveCommand = value;
                OnPropertyChanged(nameof(SaveCommand));
            }
        }

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                if (_cancelCommand == value)
                {
                    return;
                }
                _cancelCommand = value;
                OnPropertyChanged(nameof(CancelCommand));
            }
        }


        // For XAML Designer
        public EditDetailVM()
        { }
        
        /// <summary>
        /// Both commands are created here, so the parameterless designer constructor leaves them,
        /// the consultation and the auth service null.
        /// </summary>
        public EditDetailVM(IOphtConsultation consultation, IAuthService authService)
        {
            _consultation = consultation;
            _authService = authService;

            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
        }
        
        /// <summary>
        /// Nothing is loaded, so the four fields start null and the form opens empty instead of
        /// showing the consultation's current text.
        /// </summary>
        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The stamp is computed once, so every section changed in one save shares the same time
        /// text, which DateTime.Now formats in the current culture. For example, if only Subjective
        /// and Assessment are filled, each gets "\n---" + stamp + "---\n", then the text, then
        /// "\n---\n", while Objective and Procedure stay unchanged.
        /// </summary>
        private void Save()
        {
            // Add Addendum stamp
            string addendumString = $"\n---{Strings.AddendumOf} {DateTime.Now} {Strings.By}: {_authService.AuthenticatedUser.Token}---\n";

            // A field holding only spaces or newlines is skipped. Appending to a null consultation
            // property treats null as empty, so the result starts with the stamp.
            if (!string.IsNullOrWhiteSpace(Subjective))
            {
                _consultation.Subjective += addendumString;
                _consultation.Subjective += Subjective;
                _consultation.Subjective += "\n---\n";
            }
            if (!string.IsNullOrWhiteSpace(Objective))
            {
                _consultation.Objective += addendumString;
                _consultation.Objective += Objective;
                _consultation.Objective += "\n---\n";
            }
            if (!string.IsNullOrWhiteSpace(Procedure))
            {
                _consultation.Procedure += addendumString;
                _consultation.Procedure += Procedure;
                _consultation.Procedure += "\n---\n";
            }
            if (!string.IsNullOrWhiteSpace(Assessment))
            {
                _consultation.Assessment += addendumString;
                _consultation.Assessment += Assessment;
                _consultation.Assessment += "\n---\n";
            }
            // The close reports true even when all four fields were blank and nothing was
            // appended.
            OnCloseRequested(true);
        }

        private void Cancel()
        {
            // The consultation is left untouched, and the typed text stays only in this view
            // model's fields.
            OnCloseRequested(false);
        }
    }
}
