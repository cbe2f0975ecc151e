// Stand-in for Telerik's RadWatermarkTextBox: a plain TextBox.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadWatermarkTextBox : TextBox
    {
    }
}
