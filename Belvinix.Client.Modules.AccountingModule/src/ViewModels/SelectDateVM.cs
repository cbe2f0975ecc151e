/*
 * Backs a dialog in which the user picks one date from a list given to the constructor.
 * SelectedDate holds the choice. Save closes the dialog with true, while Cancel clears
 * SelectedDate and closes with false, so the caller can read the outcome from the close result and
 * the property together. The parameterless constructor fills in sample dates and a language
 * service for use without a caller.
 */
using Ninject;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Language;
using Belvinix.Common.ViewModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Command;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class SelectDateVM : ViewModelBase
    {
        private IEnumerable<DateTime> _dates;
        /// <summary>
        /// Null means no date has been chosen, and it stays null after Cancel.
        /// </summary>
        private DateTime? _selectedDate;
        private ILanguageService _languageService;
        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;

        public IEnumerable<DateTime> Dates
        {
            get
            {
                return this._dates;
            }
            set
            {
                if (this._dates != value)
                {
                    this._dates = value;
                    this.OnPropertyChanged("Dates");
                }
            }
        }

        public DateTime? SelectedDate
        {
            get
            {
                return this._selectedDate;
            }
            set
            {
                // Nullable.Equals compares both whether a value is present and the value itself,
                // so setting null again or the same date again raises no notification.
                if (!Nullable.Equals(this._selectedDate, value))
                {
                    this._selectedDate = value;
                    this.OnPropertyChanged("SelectedDate");
                }
            }
        }

        public ILanguageService LanguageService
        {
            get
            {
                return this._languageService;
            }
            set
            {
                if (this._languageService != value)
                {
                    this._languageService = value;
                    this.OnPropertyChanged("LanguageService");
                }
            }
        }

        public RelayCommand SaveCommand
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

        //constructors
        public SelectDateVM()
        {
            // Builds sample data only: a de-CH language service and three dates. No commands are
            // created on this path.
            this.GenerateTestData();
        }

        public SelectDateVM(IEnumerable<DateTime> dates, ILanguageService languageService)
        {
            this.Dates = dates;
            this.LanguageService = languageService;

            this.SaveCommand = new RelayCommand(new Action(this.Save));
            this.CancelCommand = new RelayCommand(new Action(this.Cancel));
        }

        //public methods

        public override Task LoadData()
        {
            // Nothing to fetch, because the dates arrive through the constructor.
            return Task.CompletedTask;
        }

        //private methods

        private void Save()
        {
            // Closes with true and leaves SelectedDate as the user set it, which may still be null
            // if no date was picked.
            this.OnCloseRequested(true);
        }

        private void Cancel()
        {
            // The caller reads SelectedDate however the dialog closed, so cancelling clears it.
            this.SelectedDate = null;
            this.OnCloseRequested(false);
        }

        private void GenerateTestData()
        {
            LanguageService languageService = new LanguageService();
            languageService.ChangeLanguage("de-CH");
            this.LanguageService = languageService;

            // For example, the list holds today, two days ago and ten days ago, in that order.
            var date = DateTime.Today;
            var date2 = date.AddDays(-2);
            var date3 = date.AddDays(-10);
            this.Dates = new List<DateTime>() { date,date2,date3 };
        }
    }
}
