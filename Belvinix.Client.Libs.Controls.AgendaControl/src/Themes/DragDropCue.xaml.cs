using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Belvinix.Client.Libs.Controls.AgendaControl.Themes
{
    public partial class DragDropCue : UserControl
    {
        public DragDropCue()
        {
            // Loads the XAML: the LayoutRoot border that marks a row under a dragged appointment.
            InitializeComponent();
        }
    }
}
