// Stand-in for Telerik's RadAutoCompleteBox: a plain Control.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadAutoCompleteBox : Control
    {
    }
}
