// Stand-in for the Telerik grid types that Belvinix's code-behind names (RadGridView and the row and
// panel types its helpers walk). They are plain WPF items controls and containers without grid
// features; the views show their lists in WPF's own DataGrid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class BaseItemsControl : ItemsControl
    {
    }

    public class RadRowItem : Control
    {
    }

    public class RadGridView : GridViewDataControl
    {
    }

    public static class ChildrenOfTypeExtensions
    {
        /// <summary>
        /// Every descendant of the element in the visual tree that is a T, depth first.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element)
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T)
                    yield return (T)(object)child;
                foreach (var descendant in child.ChildrenOfType<T>())
                    yield return descendant;
            }
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDataControl : BaseItemsControl
    {
        public bool IsGrouping => Items.Groups != null && Items.Groups.Any();
    }

    public class GridViewVirtualizingPanel : VirtualizingStackPanel
    {
    }

    public class GridViewGroupRow : BaseItemsControl
    {
    }

    public class GridViewRow : RadRowItem
    {
        public object Item => DataContext;
    }

    public class RowLoadedEventArgs : EventArgs
    {
        public RowLoadedEventArgs(Control row, object dataElement)
        {
            Row = row;
            DataElement = dataElement;
        }

        public Control Row { get; }

        public object DataElement { get; }
    }
}
