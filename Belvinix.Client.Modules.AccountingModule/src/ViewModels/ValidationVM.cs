/*
 * Fetches the validation warnings for the invoice held by an AccountingMainVM and exposes them
 * sorted by warning type. LoadData only awaits Validate, which passes the invoice id and the
 * current language ISO string to the repository. Failures are shown in a loading error window
 * instead of being thrown. The parameterless constructor fills sample warnings and leaves Main
 * unset, so Validate depends on the injected constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belvinix.Common.ViewModel;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Interfaces.ComplexTypes;
using Ninject;
using TestData.Builders;
using Belvinix.Common.Data.ComplexTypes;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class ValidationVM : ViewModelBase
    {
        #region Fields

        private IEnumerable<IWarning> _validationMessages;
        private AccountingMainVM _main;

        #endregion

        #region Properties

        public IEnumerable<IWarning> ValidationMessages
        {
            get => _validationMessages;
            private set
            {
                if (_validationMessages == value) return;
                _validationMessages = value;

                OnPropertyChanged(nameof(ValidationMessages));
            }
        }

        public AccountingMainVM Main
        {
            get => _main;
            set
            {
                if (_main == value) return;
                _main = value;

                OnPropertyChanged(nameof(Main));
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Ninject uses this constructor to supply the main view model. Validate reads its
        /// repository, invoice and language service.
        /// </summary>
        [Inject]
        public ValidationVM(AccountingMainVM main)
        {
            Main = main;
        }

        /// <summary>
        /// This constructor only loads sample data; Main stays null.
        /// </summary>
        public ValidationVM()
        {
            GenerateTestData();
        }
        #endregion

        public override async Task LoadData()
        {
            await Validate();
        }

        #region Methods

        public async Task Validate()
        {
            try
            {
                // IsBusy is set inside the try, so the finally block clears it after both success
                // and failure.
                IsBusy = true;

                // OrderBy is deferred, so the sort runs each time ValidationMessages is
                // enumerated. If the call fails, the previous messages are kept.
                ValidationMessages = (await Main.AccountingRepository.Validate(Main.Invoice.Id, Main.LanguageService.CurrentLanguageStringIso)).OrderBy(x => x.WarningType);
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so LoadData completes normally after an error.
                ChildWindowService.ShowLoadingErrorWindow(e);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion

        #region Testdata

        private void GenerateTestData()
        {
            // Five builder-made warnings serve as sample content.
            ValidationMessages = new WarningBuilder().Get(5);
        }
        #endregion
    }
}
