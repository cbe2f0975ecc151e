using System.Windows.Controls;

namespace Belvinix.Client.Libs.Controls.ImageButton
{
    /// <summary>
    /// The button of the Belvinix dialogs; the XAML that uses it gives only content, margin and click.
    /// </summary>
    public class ImageButton : Button
    {
    }
}
