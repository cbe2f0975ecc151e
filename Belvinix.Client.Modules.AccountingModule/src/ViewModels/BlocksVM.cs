/*
 * Shows the logged-in user's invoice blocks in that user's own order and lets one block be applied
 * to the current invoice. LoadData reads the positions stored per user from the cache and turns
 * them into a dense 0-based Position on each block. UpdateBlockOrder goes the other way: it writes
 * each block's Position back into the user's link record and sends the result to the accounting
 * repository. ApplyBlock adds one invoice position for each block position to the invoice held by
 * Main, so Main and its child view models must be set, as the injected constructor does.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.ComplexTypes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Extensions;
using Belvinix.Common.Interfaces;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;

using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
  public class BlocksVM : ViewModelBase
  {
    #region Properties

    private ObservableCollection<IInvoiceBlock> _blocks;
    public ObservableCollection<IInvoiceBlock> Blocks
    {
      get { return _blocks; }
      set
      {
        if (_blocks == value)
          return;
        _blocks = value;
        OnPropertyChanged("Blocks");
      }
    }

    private AccountingMainVM _main;
    public AccountingMainVM Main
    {
      get { return _main; }
      set
      {
        if (_main == value)
          return;
        _main = value;
        OnPropertyChanged("Main");
      }
    }

    #region Commands

    private RelayCommand<IInvoiceBlock> _applyBlockCommand;
    public RelayCommand<IInvoiceBlock> ApplyBlockCommand
    {
      get { return _applyBlockCommand; }
      set
      {
        if (_applyBlockCommand == value)
          return;
        _applyBlockCommand = value;
        OnPropertyChanged("ApplyBlockCommand");
      }
    }

    #endregion
    #endregion
    #region Constructor

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    [Inject]
    public BlocksVM(AccountingMainVM main)
    {
      Main = main;

      ApplyBlockCommand = new RelayCommand<IInvoiceBlock>(ApplyBlock);
    }

    /// <summary>
    /// Designkonstruktor
    /// </summary>
    public BlocksVM()
    {
      // Design-time path: fills Blocks with three built test blocks and creates its own Main
      // instead of receiving an injected one.
      GenerateTestData();
    }

    #endregion


    /// <summary>
    /// Loads the data this VM needs. Called after the View has been loaded and shone on the monitor
    /// </summary>
    public override Task LoadData()
    {
      var loggedInId = Main.AuthService.AuthenticatedUser.Id;

      // Blocks are sorted by the Position of their link row for the logged-in user; First throws
      // if a block has no such row. OrderBy is stable, so blocks with equal stored positions keep
      // their cache order.
      var blocks = Main.CacheRepository.UserInvoiceBlocks.OrderBy(b => b.InvoiceBlockUser.First(bu => bu.UserId == loggedInId).Position).ToList();

      var i = 0;
      // Renumbers in sorted order so gaps collapse: stored positions 5, 2 and 9 become block
      // positions 1, 0 and 2.
      blocks.ForEach(b => b.Position = i++);

      this.Blocks = new ObservableCollection<IInvoiceBlock>(blocks);
      return Task.CompletedTask;
    }

    public async Task UpdateBlockOrder()
    {
      var loggedInId = Main.AuthService.AuthenticatedUser.Id;
      // Block.Position is taken as the current order, and the renumbering below writes 0, 1, 2…
      // into the user's link rows in that order.
      var blocks = Blocks.OrderBy(b => b.Position).ToList();

      var i = 0;
      blocks.ForEach(b => b.InvoiceBlockUser.First(bu => bu.UserId == loggedInId).Position = i++);

      var blockUsers = blocks.Select(b => b.InvoiceBlockUser.First(bu => bu.UserId == loggedInId));

      // Select is lazy, so the update objects are built only when the repository enumerates them,
      // after the positions above have been written.
      var updateCmd = blockUsers.Select(bu => new BlockPositionUpdate { BlockUserId = bu.Id, Position = bu.Position });
      await Main.AccountingRepository.UpdateBlockOrder(updateCmd);
    }

    private void ApplyBlock(IInvoiceBlock block)
    {
      foreach (var pos in block.InvoiceBlockPositions)
      {
        // The date and service provider come from InvoiceVM, and the stored side value is
        // converted to SideType.
        var invoicePosition = Main.AccountingBusinessEngine.AddServicetoInvoice(Main.Invoice, Main.InvoiceVM.NewDate, Main.InvoiceVM.NewServiceProvider, Enumeration.FromValue<SideType>(pos.Side), pos.Service);
        // Each new position is added both to the repository and to the positions view model's
        // list, so it also appears there.
        Main.AccountingRepository.Add(invoicePosition);
        Main.InvoicePositionsVM.InvoicePositions.Add(invoicePosition);
      }
    }

    private void GenerateTestData()
    {
      Blocks = new ObservableCollection<IInvoiceBlock>(new TestData.Builders.InvoiceBlockBuilder().Get(3));
      Main = new AccountingMainVM(false);
    }
  }
}
