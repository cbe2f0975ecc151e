/*
 * Lets a user pick an invoice status type and builds a new status object to match it. The
 * constructor stores the starting type. LoadData fills AllTypes and selects that type, or the
 * first one when none was given. The TriggerMethod attribute links the Type property to
 * TypeChanged, which replaces InvoiceStatus with a fresh object for the chosen type and sets
 * CanSave from whether one exists. Save and Cancel then end the dialog; Cancel also clears the
 * status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FizzWare.NBuilder;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    /// <summary>
    /// View model for a dialog that picks a new invoice status; Save and Cancel request closing,
    /// with true or false, and the caller reads InvoiceStatus afterwards (null after Cancel).
    /// </summary>
    public class ChangeInvoiceStatusVM : ViewModelBase
    {
        /// <summary>
        /// The status object the caller gets back. TypeChanged replaces it and Cancel clears it, so
        /// after Save it is the object built for the last chosen type.
        /// </summary>
        private IInvoiceStatus invoiceStatus;
        
        public IInvoiceStatus InvoiceStatus
        {
            get { return invoiceStatus; }
            set
            {
                if (invoiceStatus != value)
                {
                    invoiceStatus = value;
                    OnPropertyChanged(nameof(InvoiceStatus));
                }
            }
        }

        /// <summary>
        /// Every InvoiceStatusType value, filled by LoadData or by the test data.
        /// </summary>
        private IEnumerable<InvoiceStatusType> allTypes;

        public IEnumerable<InvoiceStatusType> AllTypes
        {
            get { return allTypes; }
            set
            {
                if (allTypes != value)
                {
                    allTypes = value;
                    OnPropertyChanged(nameof(AllTypes));
                }
            }
        }

        private InvoiceStatusType type;

        /// <summary>
        /// The TriggerMethod attribute links this property to TypeChanged, which this class never
        /// calls itself; that link is how InvoiceStatus and CanSave follow the selection.
        /// </summary>
        [TriggerMethod(nameof(TypeChanged))]
        public InvoiceStatusType Type
        {
            get { return type; }
            set
            {
                // The check compares by reference rather than by value, so only a different
                // instance counts as a change and raises the notification.
                if (!ReferenceEquals(type, value))
                {
                    type = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        /// <summary>
        /// The starting type handed to the constructor; null makes LoadData fall back to the first
        /// entry in AllTypes.
        /// </summary>
        private InvoiceStatusType _type;

        private bool canSave;

        public bool CanSave
        {
            get
            {
                return canSave;
            }
            set
            {
                if (canSave != value)
                {
                    canSave = value;
                    OnPropertyChanged(nameof(CanSave));
                }
            }
        }


        private RelayCommand saveCommand;

        public RelayCommand SaveCommand
        {
            get
            {
                return saveCommand;
            }
            set
            {
                if (saveCommand != value)
                {
                    saveCommand = value;
                    OnPropertyChanged(nameof(SaveCommand));
                }
            }
        }

        private RelayCommand cancelCommand;

        public RelayCommand CancelCommand
        {
            get
            {
                return cancelCommand;
            }
            set
            {
                if (cancelCommand != value)
                {
                    cancelCommand = value;
                    OnPropertyChanged(nameof(CancelCommand));
                }
            }
        }

        #region ctor

        public ChangeInvoiceStatusVM(InvoiceStatusType type)
        {
            _type = type;

            // In the designer the dialog gets sample data at once instead of waiting for LoadData.
            if (IsInDesignMode)
            {
                GenerateTestData();
            }
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
        }

        #endregion

        public override Task LoadData()
        {
            AllTypes = Enumeration.GetAll<InvoiceStatusType>();
            // Example: opened with Paid, Type becomes Paid; opened with null, Type becomes
            // AllTypes.First(), which throws if GetAll returns no values.
            Type = _type ?? AllTypes.First();
            return Task.CompletedTask;
        }
       

        /// <summary>
        /// Builds a new status object for the chosen type. Preset fields are set only for Paid
        /// (current time, manual read type and a fixed text), Rejected (already processed) and
        /// Reminded (level 1).
        /// </summary>
        private void TypeChanged()
        {
            if (Type == InvoiceStatusType.Deleted)
            {
                InvoiceStatus = new InvoiceStatusDeleted();
            }
            else if (Type == InvoiceStatusType.Incorrect)
            {
                InvoiceStatus = new InvoiceStatusError();
            }
            else if (Type == InvoiceStatusType.Open)
            {
                InvoiceStatus = new InvoiceStatusOpen();
            }
            else if (Type == InvoiceStatusType.Paid)
            {
                InvoiceStatus = new InvoiceStatusPaid
                {
                    ProcessDate = DateTime.Now,
                    ReadType = (int)BookingReadingType.Manual,
                    Text = "Manual change."
                };
            }
            else if (Type == InvoiceStatusType.Rejected)
            {
                InvoiceStatus = new InvoiceStatusRejected {IsProcessed = true};
            }
            else if (Type == InvoiceStatusType.Reminded)
            {
                InvoiceStatus = new InvoiceStatusReminded {ReminderLevel = 1};
            }
            else if (Type == InvoiceStatusType.Sent)
            {
                InvoiceStatus = new InvoiceStatusSent();
            }
            else if (Type == InvoiceStatusType.Undefined)
            {
                // Undefined has no status object, so it clears InvoiceStatus, and the line below
                // then turns CanSave off.
                InvoiceStatus = null;
            }

            // A type that matches none of the branches leaves the previous InvoiceStatus in place,
            // so CanSave keeps following that older object.
            CanSave = (InvoiceStatus != null);
        }

        #region Save

        private void Save()
        {
            // InvoiceStatus is left as TypeChanged built it, so the caller receives the object for
            // the selected type.
            OnCloseRequested(true);
        }

        #endregion

        #region Cancel

        private void Cancel()
        {
            // The caller reads InvoiceStatus however the dialog closed, so cancelling clears it.
            InvoiceStatus = null;
            OnCloseRequested(false);
        }

        #endregion

        #region SetTestData

        private void GenerateTestData()
        {
            // A sample Open status with a fixed reason, built with NBuilder for the designer; Type
            // is set below as well.
            InvoiceStatus = Builder<InvoiceStatusOpen>.CreateNew()
                                                      .With(x => x.Reason = "Reason1")
                                                      .Build();

            AllTypes = Enumeration.GetAll<InvoiceStatusType>();
            Type = AllTypes.First(); 
           
        }

        #endregion

    }
}
