/*
 * Lets the user move invoices between status lists by drag and drop. Each list's ItemsControl
 * registers drag handlers when it loads and is kept in _itemsControls. Dragging a coloured item
 * packs its data context into a payload, has the view model show all panels, and forces both
 * expanders open after saving their states. A drop reads the target status from the list's Tag and
 * awaits the view model's status change. It then hides empty panels, restores the expanders and
 * clears every list's highlight.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

using Belvinix.Client.Libs.Controls.ColoredItem;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;

using Omu.ValueInjecter;
using Telerik.Windows.DragDrop;
using Telerik.Windows.DragDrop.Behaviors;
using DragEventArgs = Telerik.Windows.DragDrop.DragEventArgs;
using GiveFeedbackEventArgs = Telerik.Windows.DragDrop.GiveFeedbackEventArgs;
using DragDropEffects = System.Windows.DragDropEffects;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class InvoiceOverview : UserControl
    {
        InvoiceOverviewVM _viewModel;
        /// <summary>
        /// Expander states saved when a drag starts, so that RestoreExpand can put them back after
        /// the drop.
        /// </summary>
        bool _deletedExpanded = false;
        bool _paidExpanded = false;

        public InvoiceOverview(InvoiceOverviewVM viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();                  
            DataContext   = viewModel;            
        }

        /// <summary>
        /// Must run for a list before anything can be dragged from or dropped onto it. It also adds
        /// the list to the set whose highlight OnDrop resets.
        /// </summary>
        void OnItemsControlLoaded(object sender, System.EventArgs e)
        {
            ItemsControl control = (ItemsControl)sender;
            DragDropManager.AddDragInitializeHandler(control, OnDragInitialize);
            DragDropManager.AddGiveFeedbackHandler(control, OnGiveFeedback);
            DragDropManager.AddDragDropCompletedHandler(control, OnDragCompleted);
            DragDropManager.AddDropHandler(control, OnDrop);

            DragDropManager.AddDragEnterHandler(control, OnDragEnter);
            DragDropManager.AddDragLeaveHandler(control, OnDragLeave);

            _itemsControls.Add(control);
        }

        /// <summary>
        /// Marks the hovered list in blue at alpha 80 of 255. OnDragLeave and OnDrop set it back to
        /// white at the same alpha.
        /// </summary>
        void OnDragEnter(object sender, DragEventArgs e)
        {
            ((ItemsControl)e.Source).Background = new SolidColorBrush(Color.FromArgb(80, 0, 0, 255));
        }

        void OnDragLeave(object sender, DragEventArgs e)
        {
            ((ItemsControl)e.Source).Background = new SolidColorBrush(Color.FromArgb(80, 255, 255, 255));

        }

        /// <summary>
        /// If the source is not a BelvinixColoredItem, the method returns before setting e.Data, so
        /// the panels and expanders stay as they are.
        /// </summary>
        void OnDragInitialize(object sender, DragInitializeEventArgs e)
        {            
            // only begin drag when dragged element is a colored item control
            e.AllowedEffects = DragDropEffects.All;

            BelvinixColoredItem draggedElement = e.OriginalSource as BelvinixColoredItem;
            if (draggedElement == null)
            {
                return;
            }

            // The data context is stored under the key "Data", which OnDrop reads back and casts
            // to IInvoiceSummary.
            IDragPayload dragPayload = DragDropPayloadManager.GeneratePayload(null);
            object dataContext = draggedElement.DataContext;            
            dragPayload.SetData("Data",dataContext);
            e.Data = dragPayload;

            // Visual
            var visual = new BelvinixColoredItem();
            // The drag visual is a new item whose matching properties ValueInjecter copies from
            // the dragged one, so the original stays in place in its list.
            visual.InjectFrom(draggedElement);
            e.DragVisual = visual;

            _viewModel.ShowAllPanels();
            ExpandAll();

        }

        private void ExpandAll()
        {
            _deletedExpanded = DeletedExpander.IsExpanded;
            DeletedExpander.IsExpanded = true;

            _paidExpanded = PaidExpander.IsExpanded;
            PaidExpander.IsExpanded = true;
        }

        private void RestoreExpand()
        {
            DeletedExpander.IsExpanded = _deletedExpanded;
            PaidExpander.IsExpanded = _paidExpanded;
        }

        /// <summary>
        /// Keeps the arrow cursor throughout the drag; marking the event handled stops the default
        /// drag cursor from being applied.
        /// </summary>
        void OnGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.SetCursor(System.Windows.Input.Cursors.Arrow);
            e.Handled = true;
        }
        
        void OnDragCompleted(object sender, DragDropCompletedEventArgs e)
        {           
        }

        /// <summary>
        /// The steps after the await run only when the status change completes. If it throws, the
        /// panels, expanders and highlights stay as the drag left them.
        /// </summary>
        async void OnDrop(object sender, DragEventArgs e)
        {
            e.Handled = true;

            ItemsControl control = (ItemsControl)e.Source;

            var invoice = (IInvoiceSummary)DragDropPayloadManager.GetDataFromObject(e.Data, "Data");
            // The drop target's Tag must hold an InvoiceStatusType, or this cast throws.
            var status = (InvoiceStatusType) control.Tag;

           await _viewModel.ChangeInvoiceStatus(invoice, status);

            _viewModel.ShowOnlyNonEmpty();
            RestoreExpand();
            
            _itemsControls.ForEach(ic => {
                ic.Background = new SolidColorBrush(Color.FromArgb(80, 255, 255, 255));
            });

        }
        /// <summary>
        /// Every list registered by OnItemsControlLoaded, so that OnDrop can reset each list's
        /// highlight, not just the target's.
        /// </summary>
        System.Collections.Generic.List<ItemsControl> _itemsControls = new System.Collections.Generic.List<ItemsControl>();
    }
}
