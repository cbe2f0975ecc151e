/*
 * Renumbers invoice block Positions when one block is dropped at a new index in a Telerik list
 * box, then runs the base drop.
 */
using System.Linq;

using Belvinix.Common.Interfaces.Entities;

using Telerik.Windows.DragDrop.Behaviors;

namespace Belvinix.Client.Modules.AccountingModule.Tools
{
    public class PositionDragDropBehavior : ListBoxDragDropBehavior
    {
        public override void Drop(DragDropState state)
        {
            var newIndex = state.InsertIndex;
            var item = state.DraggedItems.OfType<IInvoiceBlock>().FirstOrDefault();

            if (item != null && newIndex != item.Position)
            {
                // Moving up shifts the blocks in between down one place: a block at 4 dropped at 1
                // moves those at 1, 2, 3 to 2, 3, 4.
                if (newIndex < item.Position)
                {
                    state.DestinationItemsSource.OfType<IInvoiceBlock>()
                        .Where(ip => newIndex <= ip.Position && ip.Position <= item.Position && ip != item)
                        .ToList()
                        .ForEach(ip => ip.Position++);
                }
                else
                {
                    // Moving down closes the gap: a block at 1 dropped at 4 moves those at 2, 3, 4
                    // to 1, 2, 3.
                    state.DestinationItemsSource.OfType<IInvoiceBlock>()
                        .Where(ip => item.Position <= ip.Position && ip.Position <= newIndex && ip != item)
                        .ToList()
                        .ForEach(ip => ip.Position--);
                }

                item.Position = newIndex;
            }

            base.Drop(state);
        }
    }
}
