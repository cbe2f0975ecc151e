// Stand-in for Telerik's DragDropManager (drag start only): once the left button is held down on
// the element and the mouse moves past the system drag distance, the DragInitialize handlers are
// raised, and the Data they set is dragged with WPF's own DragDrop.
using System;
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);

    public class DragInitializeEventArgs : RoutedEventArgs
    {
        public DragInitializeEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        /// <summary>
        /// What is dragged; no drag starts while it is null.
        /// </summary>
        public object Data { get; set; }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((DragInitializeEventHandler)genericHandler)(genericTarget, this);
        }
    }

    public static class DragDropManager
    {
        public static readonly RoutedEvent DragInitializeEvent = EventManager.RegisterRoutedEvent(
            "DragInitialize", RoutingStrategy.Bubble, typeof(DragInitializeEventHandler), typeof(DragDropManager));

        private static readonly DependencyProperty StartPointProperty =
            DependencyProperty.RegisterAttached("StartPoint", typeof(Point?), typeof(DragDropManager));

        public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
        {
            var source = (UIElement)element;
            source.AddHandler(DragInitializeEvent, handler);
            source.PreviewMouseLeftButtonDown += (s, e) => source.SetValue(StartPointProperty, e.GetPosition(source));
            source.PreviewMouseLeftButtonUp += (s, e) => source.ClearValue(StartPointProperty);
            source.PreviewMouseMove += (s, e) => OnMouseMove(source, e);
        }

        private static void OnMouseMove(UIElement source, MouseEventArgs e)
        {
            var start = (Point?)source.GetValue(StartPointProperty);

            // A child that captured the mouse (a resize handle, a text selection) keeps it.
            if (start == null || e.LeftButton != MouseButtonState.Pressed || Mouse.Captured != null)
            {
                return;
            }

            var offset = e.GetPosition(source) - start.Value;

            if (Math.Abs(offset.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(offset.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            source.ClearValue(StartPointProperty);
            var args = new DragInitializeEventArgs(DragInitializeEvent, source);
            source.RaiseEvent(args);

            if (args.Data != null)
            {
                System.Windows.DragDrop.DoDragDrop(source, args.Data, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }
    }
}
