/*
 * Shows the positions of the invoice held by Main, sorted by SortIndex, and lets the user change
 * amounts and session counts or remove single positions or whole days. The constructor binds each
 * RelayCommand to a private handler, and LoadData fills the staff list, the position collection
 * and the total from Main's cache and invoice. Removals and additions go both to Main's
 * AccountingRepository and to the bound InvoicePositions collection, so view and repository change
 * together. LoadData must run before the handlers, since they use InvoicePositions; Amount and
 * Session edits are made on the position objects directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class InvoicePositionsVM : ViewModelBase
    {
        /// <summary>
        /// Bound to the view; items are added and removed here as well as in the repository, so the
        /// view updates without a reload.
        /// </summary>
        private ObservableCollection<IInvoicePosition> invoicePositions;
        /// <summary>
        /// Sum of Price over the loaded positions; it is set only in LoadData, so the handlers
        /// below leave it unchanged until the next load.
        /// </summary>
        private decimal sumTotal;
        private IEnumerable<IStaff> staffMembers;

        private IEnumerable<SideType> sides;
        private RelayCommand<IInvoicePosition> incrementPosition;
        private RelayCommand<IInvoicePosition> decrementPosition;
        private RelayCommand<IInvoicePosition> incrementSession;
        private RelayCommand<IInvoicePosition> decrementSession;
        private RelayCommand<DateTime> removeDay;
        private RelayCommand<IInvoicePosition> removeInvoicePosition;
        private AccountingMainVM main;

        public ObservableCollection<IInvoicePosition> InvoicePositions
        {
            get { return invoicePositions; }
            set
            {
                if (invoicePositions == value)
                    return;

                invoicePositions = value;
                OnPropertyChanged("InvoicePositions");
            }
        }

        public decimal SumTotal
        {
            get { return sumTotal; }
            set
            {
                if (sumTotal == value)
                    return;

                sumTotal = value;
                OnPropertyChanged("SumTotal");
            }
        }

        public IEnumerable<IStaff> StaffMembers
        {
            get { return staffMembers; }
            set
            {
                if (staffMembers == value)
                    return;

                staffMembers = value;
                OnPropertyChanged("StaffMembers");
            }
        }

        public IEnumerable<SideType> Sides
        {
            get { return sides; }
            set
            {
                if (sides == value)
                    return;

                sides = value;
                OnPropertyChanged("Sides");
            }
        }

        public RelayCommand<IInvoicePosition> IncrementPositionCommand
        {
            get { return incrementPosition; }
            set
            {
                if (incrementPosition == value)
                    return;

                incrementPosition = value;
                OnPropertyChanged("IncrementPositionCommand");
            }
        }

        public RelayCommand<IInvoicePosition> DecrementPositionCommand
        {
            get { return decrementPosition; }
            set
            {
                if (decrementPosition == value)
                    return;

                decrementPosition = value;
                OnPropertyChanged("DecrementPositionCommand");
            }
        }

        public RelayCommand<IInvoicePosition> IncrementSessionCommand
        {
            get { return incrementSession; }
            set
            {
                if (incrementSession == value)
                    return;

                incrementSession = value;
                OnPropertyChanged("IncrementSessionCommand");
            }
        }

        public RelayCommand<IInvoicePosition> DecrementSessionCommand
        {
            get { return decrementSession; }
            set
            {
                if (decrementSession == value)
                    return;

                decrementSession = value;
                OnPropertyChanged("DecrementSessionCommand");
            }
        }

        public RelayCommand<DateTime> RemoveDayCommand
        {
            get { return removeDay; }
            set
            {
                if (removeDay == value)
                    return;

                removeDay = value;
                OnPropertyChanged("RemoveDayCommand");
            }
        }

        public RelayCommand<IInvoicePosition> RemoveInvoicePositionCommand
        {
            get { return removeInvoicePosition; }
            set
            {
                if (removeInvoicePosition == value)
                    return;

                removeInvoicePosition = value;
                OnPropertyChanged("RemoveInvoicePositionCommand");
            }
        }

        public AccountingMainVM Main
        {
            get { return main; }
            set
            {
                if (main == value)
                    return;

                main = value;
                OnPropertyChanged("Main");
            }
        }

        /// <summary>
        /// Wires each command to its handler and loads the side choices once; the position data
        /// comes later from LoadData.
        /// </summary>
        [Inject]
        public InvoicePositionsVM(AccountingMainVM main)
        {
            Main = main;
            IncrementPositionCommand = new RelayCommand<IInvoicePosition>(IncrementPosition);
            DecrementPositionCommand = new RelayCommand<IInvoicePosition>(DecrementPosition);
            IncrementSessionCommand = new RelayCommand<IInvoicePosition>(IncrementSession);
            DecrementSessionCommand = new RelayCommand<IInvoicePosition>(DecrementSession);
            RemoveInvoicePositionCommand = new RelayCommand<IInvoicePosition>(RemoveInvoicePosition);
            RemoveDayCommand = new RelayCommand<DateTime>(RemoveDay);
            Sides = Enumeration.GetAll<SideType>();
        }

        /// <summary>
        /// Fills five built positions and leaves Main, the commands and the other lists unset.
        /// </summary>
        public InvoicePositionsVM()
        {
            GenerateTestData();
        }

        /// <summary>
        /// Runs synchronously and returns a completed task; any error is shown in an error window
        /// instead of being thrown, and finally clears IsBusy either way.
        /// </summary>
        public override Task LoadData()
        {
            try
            {
                IsBusy = true;
                // Only users that implement IStaff are offered; ToList copies them into a fixed
                // list, so users added to the cache later do not appear.
                StaffMembers = Main.CacheRepository.AllUsers.OfType<IStaff>().ToList();
                InvoicePositions = new ObservableCollection<IInvoicePosition>(Main.Invoice.InvoicePositions.OrderBy(x => x.SortIndex));
                // Prices 10.00, 25.50 and 4.50 give a SumTotal of 40.00; an invoice without
                // positions gives 0.
                SumTotal = InvoicePositions.Sum(ip => ip.Price);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Raises Amount by a whole StandardAmount step: with StandardAmount 2, an Amount of 2
        /// becomes 4, then 6.
        /// </summary>
        private void IncrementPosition(IInvoicePosition invoicePosition)
        {
            if (invoicePosition == null)
                return;

            invoicePosition.Amount += invoicePosition.Service.StandardAmount;
        }

        /// <summary>
        /// Lowers Amount by 1 but never below the service's StandardAmount: with StandardAmount 2,
        /// Amount 4 becomes 3 and Amount 2.5 becomes 2.
        /// </summary>
        private void DecrementPosition(IInvoicePosition invoicePosition)
        {
            if (invoicePosition == null)
                return;

            invoicePosition.Amount = Math.Max(invoicePosition.Amount - 1.0M, invoicePosition.Service.StandardAmount);
        }

        /// <summary>
        /// The Max lifts a zero or negative count straight to 1, so Session 0 becomes 1 and Session
        /// 5 becomes 6.
        /// </summary>
        private void IncrementSession(IInvoicePosition invoicePosition)
        {
            if (invoicePosition == null)
                return;

            invoicePosition.Session = Math.Max(1, invoicePosition.Session + 1);
        }

        /// <summary>
        /// Session never drops below 1: 3 becomes 2, and 1 stays 1.
        /// </summary>
        private void DecrementSession(IInvoicePosition invoicePosition)
        {
            if (invoicePosition == null)
                return;

            invoicePosition.Session = Math.Max(1, invoicePosition.Session - 1);
        }

        /// <summary>
        /// Public, so it can be called directly as well as through the command; the position leaves
        /// the repository first, then the bound collection.
        /// </summary>
        public void RemoveInvoicePosition(IInvoicePosition invoicePosition)
        {
            if (invoicePosition == null)
                return;

            Main.AccountingRepository.Remove(invoicePosition);
            InvoicePositions.Remove(invoicePosition);
        }

        /// <summary>
        /// async void so it fits the Action the RelayCommand takes; nothing is removed unless the
        /// user confirms the delete window.
        /// </summary>
        private async void RemoveDay(DateTime day)
        {
            bool result = await ChildWindowService.ShowReallyDeleteWindowAsync();

            if (result)
            {
                // ToList snapshots the matches, because removing from the collection while
                // enumerating it would throw; full DateTime equality is used, so positions whose
                // Date has another time of day are kept.
                foreach (var invoicePosition in InvoicePositions.Where(ip => ip.Date == day).ToList())
                {
                    InvoicePositions.Remove(invoicePosition);
                    Main.AccountingRepository.Remove(invoicePosition);
                }
            }
        }

        /// <summary>
        /// Unlike the removal handlers, a null position throws here instead of being ignored; the
        /// position is appended at the end of the collection, not at its SortIndex place.
        /// </summary>
        public void AddInvoicePosition(IInvoicePosition position)
        {
            if (position == null)
                throw new ArgumentNullException(nameof(position));

            Main.AccountingRepository.Add(position);
            InvoicePositions.Add(position);
        }

        private void GenerateTestData()
        {
            InvoicePositions = new ObservableCollection<IInvoicePosition>(
                new InvoicePositionBuilder().Get(5));
        }
    }
}
