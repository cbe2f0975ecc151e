/*
 * Backs a dialog that lists the selected patient's editable invoices and returns the one the user
 * picks. LoadData asks the accounting repository for the patient's invoices and keeps those with
 * no state, an open state or an error state, ordered by Id. Select stores the invoice in Result
 * and closes the dialog with true. Cancel clears Result and closes with false.
 */
using Common.Async;
using Common.Enums;
using Ninject;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using TestData.Builders;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
	public class SelectInvoiceVM : ViewModelBase
	{
		private IEnumerable<IInvoice> _invoices;
		/// <summary>
		/// Invoice chosen through Select. It is null before any choice and after Cancel.
		/// </summary>
		private IInvoice _result;

		private readonly IAccountingRepository _accountingRepository;
		private readonly IPatientRepository _patientRepository;

		private RelayCommand<IInvoice> _selectCommand;
		private RelayCommand _cancelCommand;

		//public properties

		public IEnumerable<IInvoice> Invoices
		{
			get
			{
				return this._invoices;
			}
			set
			{
				if (this._invoices != value)
				{
					this._invoices = value;
					this.OnPropertyChanged("Invoices");
				}
			}
		}

		public IInvoice Result
		{
			get
			{
				return this._result;
			}
			set
			{
				if (this._result != value)
				{
					this._result = value;
					this.OnPropertyChanged("Result");
				}
			}
		}

		public RelayCommand<IInvoice> SelectCommand
		{
			get
			{
				return this._selectCommand;
			}
			set
			{
				if (this._selectCommand != value)
				{
					this._selectCommand = value;
					this.OnPropertyChanged("SelectCommand");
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

        [Inject]
        public SelectInvoiceVM(IAccountingRepository accountingRepository, IPatientRepository patientRepository)
        {
            this._accountingRepository = accountingRepository;
            this._patientRepository = patientRepository;

            this.SelectCommand = new RelayCommand<IInvoice>(new Action<IInvoice>(this.Select));
            this.CancelCommand = new RelayCommand(new Action(this.Cancel));
        }

        public SelectInvoiceVM()
		{
			// Without repositories, this only fills Invoices with three invoices from
			// InvoiceBuilder.
			this.GenerateTestData();
		}


		//public methods

		public override async Task LoadData()
		{
			await this.GetInvoices();
		}

		//private methods

		private async Task GetInvoices()
		{
			try
			{
				this.IsBusy = true;
				// The patient is read when loading runs, so the list belongs to whichever patient
				// is selected at that moment.
				int patientId = this._patientRepository.SelectedPatientId;
				var editableInvoices = await this._accountingRepository.GetEditableInvoices(patientId);
				// For example, invoices with no state, an open state or an error state pass this
				// filter, while any other state is left out.
				this.Invoices = editableInvoices.Where(i => i.CurrentState == null || i.CurrentState is IInvoiceStatusOpen || i.CurrentState is IInvoiceStatusError).OrderBy(x => x.Id);
			}
			catch (Exception ex)
			{
				// The error is shown and swallowed, so Invoices keeps its previous value and the
				// finally block still clears IsBusy.
				this.ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Normal);
			}
			finally
			{
				this.IsBusy = false;
			}
		}

		private void Select(IInvoice invoice)
		{
			// Result is set before the close request, so whoever handles the close can already
			// read the chosen invoice.
			this.Result = invoice;
			this.OnCloseRequested(true);
		}

		private void Cancel()
		{
			this.Result = null;
			this.OnCloseRequested(false);
		}


		private void GenerateTestData()
		{
			this.Invoices = new InvoiceBuilder().Get(3);
		}
	}
}
