/*
 * Finds the row container that displays a given data item in a Telerik grid. Flat grids go through
 * the item container generator. Grouped grids, where rows sit inside group rows, are searched by
 * walking the virtualizing panel and descending into each group row until a row holding the same
 * object turns up.
 */
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Belvinix.Client.Modules.AccountingModule.Tools
{
    public static class GridViewDataControlExtensions
    {
        internal static RadRowItem GetContainerFromItemRecursive(this BaseItemsControl itemsControl, object dataItem)
        {
            RadRowItem targetContainer = null;
            // Only containers currently realized in the first virtualizing panel are searched, so
            // an item whose row is not realized yields null.
            var virtualizingPanel = itemsControl.ChildrenOfType<GridViewVirtualizingPanel>().FirstOrDefault();
            if (itemsControl != null && virtualizingPanel != null)
            {
                foreach (var container in virtualizingPanel.Children)
                {
                    var groupRow = container as GridViewGroupRow;
                    var row = container as GridViewRow;

                    if (groupRow != null)
                    {
                        // A group row is searched as its own items control, and a hit ends the
                        // loop at the check below.
                        targetContainer = groupRow.GetContainerFromItemRecursive(dataItem);
                    }

                    // Item is compared by reference, not with Equals.
                    if (row != null && row.Item == dataItem)
                    {
                        targetContainer = container as RadRowItem;
                    }

                    if (targetContainer != null)
                    {
                        return targetContainer;
                    }
                }
            }

            return targetContainer;
        }

        internal static RadRowItem GetContainerFromDataItem(this GridViewDataControl dataControl, object item)
        {
            if (item == null || dataControl == null)
            {
                return null;
            }

            // Rows of a grouped grid are nested in group rows, so the generator lookup is replaced
            // by the recursive walk.
            if (dataControl.IsGrouping)
            {
                return dataControl.GetContainerFromItemRecursive(item);
            }

            return dataControl.ItemContainerGenerator.ContainerFromItem(item) as RadRowItem;
        }
    }
}
