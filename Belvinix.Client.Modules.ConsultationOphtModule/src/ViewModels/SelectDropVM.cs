/*
 * Backs a dialog for picking a drop drug. LoadData fetches the drugs from the accounting
 * repository and shows them sorted by Text. SelectCommand stores the chosen service in Result and
 * requests closing with true; CancelCommand clears Result and requests closing with false, so the
 * caller reads Result after the close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;

namespace Belvinix.Client.Modules.ConsultationOphtModule.ViewModels
{
    public class SelectDropVM : ViewModelBase
    {
        #region Fields

        private IEnumerable<IService> _Services;
        private IService _Result;
        private readonly IAccountingRepository _accountingRepository;
        private RelayCommand<IService> _SelectCommand;
        private RelayCommand _CancelCommand;

        #endregion

        #region Properties

        public IEnumerable<IService> Services
        {
            get { return _Services; }
            set
            {
                if (_Services == value)
                    return;

                _Services = value;
                OnPropertyChanged("Services");
            }
        }

        public IService Result
        {
            get { return _Result; }
            set
            {
                if (_Result == value)
                    return;

                _Result = value;
                OnPropertyChanged("Result");
            }
        }

        public RelayCommand<IService> SelectCommand
        {
            get { return _SelectCommand; }
            set
            {
                if (_SelectCommand == value)
                    return;

                _SelectCommand = value;
                OnPropertyChanged("SelectCommand");
            }
        }

        public RelayCommand CancelCommand
        {
            get { return _CancelCommand; }
            set
            {
                if (_CancelCommand == value)
                    return;

                _CancelCommand = value;
                OnPropertyChanged("CancelCommand");
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Ninject uses this constructor; it is the only one that sets the repository and creates
        /// the commands.
        /// </summary>
        [Inject]
        public SelectDropVM(IAccountingRepository accountingRepository)
        {
            _accountingRepository = accountingRepository;

            SelectCommand = new RelayCommand<IService>(Select);
            CancelCommand = new RelayCommand(Cancel);
        }

        /// <summary>
        /// Sets no repository and no commands; Services is filled from the test-data builder
        /// instead.
        /// </summary>
        public SelectDropVM()
        {
            GenerateTestData();
        }

        #endregion


        #region Overrides

        public override async Task LoadData()
        {
            // Relies on the repository from the injected constructor.
            var drugs = await _accountingRepository.GetDropDrugs();

            // ToList materialises the sorted sequence once, so bindings do not re-run the ordering
            // on each enumeration; ties keep the repository's order because OrderBy is stable.
            Services = drugs.OrderBy(d => d.Text).ToList();
        }

        #endregion

        #region Private Methods


        void Select(IService service)
        {
            // Result is set before the close request so whoever handles the close sees the chosen
            // service.
            Result = service;
            OnCloseRequested(true);
        }

        void Cancel()
        {
            // Clearing Result keeps an earlier selection from being taken as the answer when the
            // dialog is cancelled.
            Result = null;
            OnCloseRequested(false);
        }

        private void GenerateTestData()
        {
            Services = new ServiceBuilder()
                .Drug()
                .Get(3);
        }

        #endregion

    }
}
