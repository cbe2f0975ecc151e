/*
 * Binds the injected AgendaMainVM as DataContext and adds a Telerik drop handler on Storage. A
 * dropped BelvinixAppointment is detached from its border and passed to the package's
 * DepositAppointment command. Nothing happens if the drag data holds no such appointment or the
 * container is already occupied.
 */
using System.Windows;
using System.Windows.Controls;
using Belvinix.Client.Libs.Controls.AgendaControl;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Ninject;
using Telerik.Windows.DragDrop;

namespace Belvinix.Client.Modules.AgendaModule.Views
{
    public partial class AgendaMain : UserControl
    {
        [Inject]
        public AgendaMain(AgendaMainVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // An appointment dragged out of its day onto the empty storage is kept there.
            DragDropManager.AddDropHandler(Storage, (s, e) =>
            {
                var appointment = (e.Data as IDataObject)?.GetData(typeof(BelvinixAppointment)) as BelvinixAppointment;
                if (appointment == null || viewModel.Package.IsContainerOccupied())
                    return;
                appointment.ParentBorder.Child = null;
                viewModel.Package.DepositAppointment.Execute(appointment);
            });
        }
    }
}
