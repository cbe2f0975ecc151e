/*
 * Dialog view model that offers three side choices (left, right or both). Each command stores the
 * choice as a new SideTypeResult in Result and then calls OnCloseRequested(true). Result therefore
 * holds the choice by the time the close request is raised. LoadData has nothing to fetch.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class SelectSideVM : ViewModelBase
    {
        #region Fields

        private SideTypeResult _result;
        private RelayCommand _leftCommand;
        private RelayCommand _bothCommand;
        private RelayCommand _rightCommand;

        #endregion

        #region Properties

        public SideTypeResult Result
        {
            get => _result;
            set
            {
                // Assigning an equal value returns early and raises no change notification.
                if (_result == value) return;
                _result = value;

                OnPropertyChanged(nameof(Result));
            }
        }

        public RelayCommand LeftCommand
        {
            get => _leftCommand;
            set
            {
                if (_leftCommand == value) return;
                _leftCommand = value;

                OnPropertyChanged(nameof(LeftCommand));
            }
        }

        public RelayCommand BothCommand
        {
            get => _bothCommand;
            set
            {
                if (_bothCommand == value) return;
                _bothCommand = value;

                OnPropertyChanged(nameof(BothCommand));
            }
        }

        public RelayCommand RightCommand
        {
            get => _rightCommand;
            set
            {
                if (_rightCommand == value) return;
                _rightCommand = value;

                OnPropertyChanged(nameof(RightCommand));
            }
        }

        #endregion

        #region Constructor

        public SelectSideVM()
        {
            // In design mode this calls GenerateTestData before the commands are built. That
            // method is empty, so it has no effect.
            if (IsInDesignMode) GenerateTestData();

            // command build
            LeftCommand = new RelayCommand(Left);
            BothCommand = new RelayCommand(Both);
            RightCommand = new RelayCommand(Right);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns an already completed task, so callers that await it continue at once.
        /// </summary>
        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        #endregion

        #region PrivateMethods

        private void Left()
        {
            // Result is assigned before OnCloseRequested, so the choice is in place when the close
            // request goes out.
            Result = new SideTypeResult { IsBoth = false, Side = SideType.Left };
            OnCloseRequested(true);
        }

        private void Right()
        {
            Result = new SideTypeResult() { IsBoth = false, Side = SideType.Right };
            OnCloseRequested(true);
        }

        private void Both()
        {
            // For this choice Side is None and only IsBoth marks it, so consumers must test IsBoth
            // rather than Side.
            Result = new SideTypeResult() { IsBoth = true, Side = SideType.None };
            OnCloseRequested(true);
        }

        #endregion

        #region Testdata

        private void GenerateTestData()
        {

        }

        #endregion
    }
}
