// Stand-in for Telerik's list box drag-drop behaviour: ListBoxInteractivity.DragDropBehavior set on
// a list (an ItemsControl) lets its items be dragged by DragDropManager and dropped onto it; the
// behaviour's Drop then moves them to the place they were dropped in the list's ItemsSource.
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.DragDrop;
using Telerik.Windows.DragDrop.Behaviors;

namespace Telerik.Windows.DragDrop.Behaviors
{
    public class DragDropState
    {
        /// <summary>
        /// The index in the destination list at which the items are dropped.
        /// </summary>
        public int InsertIndex { get; set; }

        public IEnumerable DraggedItems { get; set; }

        public IEnumerable DestinationItemsSource { get; set; }
    }

    public class ListBoxDragDropBehavior
    {
        /// <summary>
        /// Moves the dragged items to InsertIndex of the destination list.
        /// </summary>
        public virtual void Drop(DragDropState state)
        {
            var destination = state.DestinationItemsSource as IList;
            if (destination == null)
                return;

            var index = state.InsertIndex;
            foreach (var item in state.DraggedItems.Cast<object>().ToList())
            {
                var old = destination.IndexOf(item);
                if (old < 0)
                    continue;
                destination.RemoveAt(old);
                destination.Insert(System.Math.Min(index, destination.Count), item);
                index++;
            }
        }
    }
}

namespace Telerik.Windows.Controls
{
    public static class ListBoxInteractivity
    {
        private const string Format = "ListBoxItems";

        public static readonly DependencyProperty DragDropBehaviorProperty = DependencyProperty.RegisterAttached(
            "DragDropBehavior", typeof(ListBoxDragDropBehavior), typeof(ListBoxInteractivity), new PropertyMetadata(null, OnBehaviorChanged));

        public static ListBoxDragDropBehavior GetDragDropBehavior(DependencyObject element)
        {
            return (ListBoxDragDropBehavior)element.GetValue(DragDropBehaviorProperty);
        }

        public static void SetDragDropBehavior(DependencyObject element, ListBoxDragDropBehavior value)
        {
            element.SetValue(DragDropBehaviorProperty, value);
        }

        private static void OnBehaviorChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var list = element as ItemsControl;
            if (list == null || e.OldValue != null)
                return;

            list.AllowDrop = true;
            DragDropManager.AddDragInitializeHandler(list, (s, args) =>
            {
                var item = ItemAt(list, args.OriginalSource);
                if (item == null)
                    return;
                var payload = DragDropPayloadManager.GeneratePayload(null);
                payload.SetData(Format, new[] { item });
                args.Data = payload;
                args.AllowedEffects = DragDropEffects.Move;
            });
            DragDropManager.AddDropHandler(list, (s, args) =>
            {
                var dragged = DragDropPayloadManager.GetDataFromObject(args.Data, Format) as IEnumerable;
                if (dragged == null)
                    return;
                args.Handled = true;
                var target = ItemAt(list, args.OriginalSource);
                var index = target == null ? list.Items.Count - 1 : list.Items.IndexOf(target);
                GetDragDropBehavior(list).Drop(new DragDropState { InsertIndex = index, DraggedItems = dragged, DestinationItemsSource = list.ItemsSource });
            });
        }

        /// <summary>
        /// The item whose container holds the element, or null.
        /// </summary>
        private static object ItemAt(ItemsControl list, object element)
        {
            var container = element is DependencyObject ? ItemsControl.ContainerFromElement(list, (DependencyObject)element) : null;
            return container == null ? null : list.ItemContainerGenerator.ItemFromContainer(container);
        }
    }
}
