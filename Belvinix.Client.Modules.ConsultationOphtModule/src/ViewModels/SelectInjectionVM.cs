/*
 * View model for picking one injectable drug service from a list. LoadData awaits the accounting
 * repository and exposes the drugs sorted by Text. SelectCommand stores the chosen service in
 * Result and requests closing, with true only for a non-null service. CancelCommand clears Result
 * and closes with false. The parameterless constructor fills Services with built test data
 * instead.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;

#endregion

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    public class SelectInjectionVM : ViewModelBase
    {
        #region Fields

        private readonly IAccountingRepository _accountingRepository;
        private IEnumerable<IService> _services;
        private IService _result;
        private RelayCommand<IService> _selectCommand;
        private RelayCommand _cancelCommand;

        #endregion

        #region Properties

        public IEnumerable<IService> Services
        {
            get => _services; set
            {
                // Reference comparison skips the change notification when the same instance is
                // assigned again.
                if (_services == value)
                    return;
                _services = value;
                OnPropertyChanged(nameof(Services));
            }
        }

        public IService Result
        {
            get => _result; set
            {
                if (_result == value)
                    return;
                _result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        #endregion

        #region Commands

        public RelayCommand<IService> SelectCommand
        {
            get => _selectCommand; set
            {
                if (_selectCommand == value)
                    return;
                _selectCommand = value;
                OnPropertyChanged(nameof(SelectCommand));
            }
        }

        public RelayCommand CancelCommand
        {
            get => _cancelCommand; set
            {
                if (_cancelCommand == value)
                    return;
                _cancelCommand = value;
                OnPropertyChanged(nameof(CancelCommand));
            }
        }

        #endregion

        [Inject]
        public SelectInjectionVM(IAccountingRepository accountingRepository)
        {
            _accountingRepository = accountingRepository;

            // The commands are created only in this constructor. The parameterless constructor
            // leaves them and the repository unset.
            SelectCommand = new RelayCommand<IService>(Select);
            CancelCommand = new RelayCommand(Cancel);
        }

        /// <summary>
        /// Used to show test data. It has no repository and no commands.
        /// </summary>
        public SelectInjectionVM()
        {
            GenerateTestData();
        }

        public override async Task LoadData()
        {
            var data = await _accountingRepository.GetInjectableDrugs();

            // The query is materialised into a list, so bindings enumerate a fixed, sorted
            // snapshot and do not re-run the ordering.
            Services = data.OrderBy(x => x.Text)
                .ToList();
        }


        #region Methods

        /// <summary>
        ///     Select current injection
        /// </summary>
        private void Select(IService service)
        {
            // Result is assigned before OnCloseRequested, so it already holds the selection when
            // closing is requested.
            Result = service;
            OnCloseRequested(service != null);
        }

        /// <summary>
        ///     Cancel select injection
        /// </summary>
        private void Cancel()
        {
            // Result is cleared, so nothing from an earlier selection remains after cancelling.
            Result = null;
            OnCloseRequested(false);
        }

        /// <summary>
        ///     Generate data test for User interface
        /// </summary>
        private void GenerateTestData()
        {
            // Builds three drug services with texts for display.
            Services = new ServiceBuilder()
                .Drug()
                .WithTexts()
                .Get(3);
        }

        #endregion
    }
}
