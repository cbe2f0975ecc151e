/*
 * Lists insurance cards cached by the card repository and lets the user pick one or close.
 * LoadData subscribes to the repository's CardInformationChanged event, copies GetCachedCards into
 * CardInformations, and copies again on each event. Selecting a card keeps it in
 * SelectedCardInformation, removes it from the cache and requests closing. The chosen card stays
 * reachable through that property after it leaves the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.PatientModule.ViewModels
{
    public class PatientCardDetailVM : ViewModelBase
    {
        #region fields
        readonly IInsuranceCardRepository _insuranceCardRepository;
        /// <summary>
        /// Replaced as a whole on every read and never modified in place, so the setter's reference
        /// check passes and a change notification is raised each time.
        /// </summary>
        private List<ICardInformation> _cardInformations;
        private ICardInformation _selectedCardInformation;
        private RelayCommand<Guid> _selectCommand;
        private RelayCommand<Guid> _deleteCommand;
        private RelayCommand _closeCommand;

        #endregion

        #region public properties

        public List<ICardInformation> CardInformations
        {
            get { return _cardInformations; }
            set
            {
                if (_cardInformations == value) return;
                _cardInformations = value;
                OnPropertyChanged("CardInformations");
            }
        }

        public ICardInformation SelectedCardInformation
        {
            get { return _selectedCardInformation; }
            set
            {
                if (_selectedCardInformation == value) return;
                _selectedCardInformation = value;
                OnPropertyChanged("SelectedCardInformation");
            }
        }
        #endregion

        #region commands

        public RelayCommand<Guid> SelectCommand
        {
            get { return _selectCommand; }
            set
            {
                if (_selectCommand == value) return;
                _selectCommand = value;
                OnPropertyChanged("SelectCommand");
            }
        }
        public RelayCommand<Guid> DeleteCommand
        {
            get { return _deleteCommand; }
            set
            {
                if(_deleteCommand == value) return;
                _deleteCommand = value;
                OnPropertyChanged("DeleteCommand");
            }
        }

        public RelayCommand CloseCommand
        {
            get { return _closeCommand; }
            set
            {
                if(_closeCommand == value) return;
                _closeCommand = value;
                OnPropertyChanged("CloseCommand");
            }
        }
        #endregion
        #region con/destructors
        
        public PatientCardDetailVM(IInsuranceCardRepository insuranceCardRepository)
        {
            _insuranceCardRepository = insuranceCardRepository;
            CardInformations = new List<ICardInformation>();
            SelectedCardInformation = null;

            SelectCommand = new RelayCommand<Guid>(Select);
            DeleteCommand = new RelayCommand<Guid>(Delete);
            CloseCommand = new RelayCommand(Close);
        }

        public PatientCardDetailVM()
        {
            // Outside design mode this constructor leaves the repository and the commands null.
            if(IsInDesignMode)
                GenerateTestData();
        }
        #endregion

        #region public methods

        public override Task LoadData()
        {
            // Runs synchronously; the completed task only satisfies the base class's
            // Task-returning signature.
            GetCardInformations();
            return Task.CompletedTask;
        }

        #endregion

        #region private methods
        private void Select(Guid guid)
        {
            IsBusy = true;
            // Single throws when no cached card has the Guid or when several do; the card is
            // looked up before deletion, so the reference survives its removal from the
            // repository.
            SelectedCardInformation = CardInformations.Single(c => c.Guid == guid);
            // Takes the chosen card out of the repository's cache so it is not offered again.
            Delete(guid); // remove from repository
            // Both Select and Close pass true; only SelectedCardInformation differs between the
            // two outcomes.
            OnCloseRequested(true);
            IsBusy = false;

        }
        
        private void Close()
        {
            OnCloseRequested(true);
        }

        private void GetCardInformations()
        {
            // Subscribing before the first read means later cache updates replace CardInformations
            // while the view is open.
            _insuranceCardRepository.CardInformationChanged += InsuranceCardRepositoryOnCardInformationChanged;
            ReadCardData();
        }

        private void InsuranceCardRepositoryOnCardInformationChanged(object sender, EventArgs eventArgs)
        {
            ReadCardData();
        }

        private void ReadCardData()
        {
            CardInformations = _insuranceCardRepository.GetCachedCards().ToList();
        }

        private void Delete(Guid guid)
        {
            _insuranceCardRepository.RemoveInformation(guid);
        }

        private void GenerateTestData()
        {
            // Two NBuilder-filled CardInformation objects, cast to the interface type that
            // CardInformations holds.
            CardInformations = Builder<CardInformation>.CreateListOfSize(2).Build()
                .Cast<ICardInformation>().ToList();
        }
        #endregion
    }
}
