// Stand-in for Telerik's DragDropManager on top of WPF's DragDrop: once the left button is held down
// on the element and the mouse moves past the system drag distance, the DragInitialize handlers are
// raised from the element under the mouse, and the Data they set is dragged with WPF's DragDrop;
// DragDropCompleted follows when it ends. The drop-side handlers are WPF's own drag events, handed
// on with the element they were added to as Source.
using System;
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);

    public delegate void DragDropCompletedEventHandler(object sender, DragDropCompletedEventArgs e);

    public delegate void DragEventHandler(object sender, DragEventArgs e);

    public delegate void GiveFeedbackEventHandler(object sender, GiveFeedbackEventArgs e);

    public class DragInitializeEventArgs : RoutedEventArgs
    {
        public DragInitializeEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        /// <summary>
        /// What is dragged; no drag starts while it is null.
        /// </summary>
        public object Data { get; set; }

        public DragDropEffects AllowedEffects { get; set; } = DragDropEffects.Copy | DragDropEffects.Move;

        /// <summary>
        /// Kept for the caller; WPF's DragDrop shows no drag visual.
        /// </summary>
        public object DragVisual { get; set; }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((DragInitializeEventHandler)genericHandler)(genericTarget, this);
        }
    }

    public class DragDropCompletedEventArgs : RoutedEventArgs
    {
        public DragDropCompletedEventArgs(RoutedEvent routedEvent, object source, DragDropEffects effects) : base(routedEvent, source)
        {
            Effects = effects;
        }

        public DragDropEffects Effects { get; }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((DragDropCompletedEventHandler)genericHandler)(genericTarget, this);
        }
    }

    public class DragEventArgs : RoutedEventArgs
    {
        private readonly System.Windows.DragEventArgs _inner;

        public DragEventArgs(System.Windows.DragEventArgs inner, object source) : base(inner.RoutedEvent, source)
        {
            _inner = inner;
        }

        public object Data => _inner.Data;

        /// <summary>
        /// The element under the mouse.
        /// </summary>
        public new object OriginalSource => _inner.OriginalSource;

        public new bool Handled
        {
            get { return _inner.Handled; }
            set { _inner.Handled = value; }
        }

        public Point GetPosition(IInputElement relativeTo)
        {
            return _inner.GetPosition(relativeTo);
        }
    }

    public class GiveFeedbackEventArgs : RoutedEventArgs
    {
        private readonly System.Windows.GiveFeedbackEventArgs _inner;

        public GiveFeedbackEventArgs(System.Windows.GiveFeedbackEventArgs inner, object source) : base(inner.RoutedEvent, source)
        {
            _inner = inner;
        }

        public void SetCursor(Cursor cursor)
        {
            _inner.UseDefaultCursors = false;
            Mouse.SetCursor(cursor);
        }

        public new bool Handled
        {
            get { return _inner.Handled; }
            set { _inner.Handled = value; }
        }
    }

    public static class DragDropManager
    {
        public static readonly RoutedEvent DragInitializeEvent = EventManager.RegisterRoutedEvent(
            "DragInitialize", RoutingStrategy.Bubble, typeof(DragInitializeEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent DragDropCompletedEvent = EventManager.RegisterRoutedEvent(
            "DragDropCompleted", RoutingStrategy.Bubble, typeof(DragDropCompletedEventHandler), typeof(DragDropManager));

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

        public static void AddDragDropCompletedHandler(DependencyObject element, DragDropCompletedEventHandler handler)
        {
            ((UIElement)element).AddHandler(DragDropCompletedEvent, handler);
        }

        public static void AddDropHandler(DependencyObject element, DragEventHandler handler)
        {
            ((UIElement)element).Drop += (s, e) => handler(s, new DragEventArgs(e, element));
        }

        public static void AddDragEnterHandler(DependencyObject element, DragEventHandler handler)
        {
            ((UIElement)element).DragEnter += (s, e) => handler(s, new DragEventArgs(e, element));
        }

        public static void AddDragOverHandler(DependencyObject element, DragEventHandler handler)
        {
            ((UIElement)element).DragOver += (s, e) => handler(s, new DragEventArgs(e, element));
        }

        public static void AddDragLeaveHandler(DependencyObject element, DragEventHandler handler)
        {
            ((UIElement)element).DragLeave += (s, e) => handler(s, new DragEventArgs(e, element));
        }

        public static void AddGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
        {
            ((UIElement)element).GiveFeedback += (s, e) => handler(s, new GiveFeedbackEventArgs(e, element));
        }

        private static void OnMouseMove(UIElement source, MouseEventArgs e)
        {
            var start = (Point?)source.GetValue(StartPointProperty);

            // A child that captured the mouse (a resize handle, a text selection) keeps it.
            if (start == null || e.LeftButton != MouseButtonState.Pressed || (Mouse.Captured != null && Mouse.Captured != source))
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
            // Raised from the element under the mouse, which the handlers read as OriginalSource.
            var origin = e.OriginalSource as UIElement ?? source;
            var args = new DragInitializeEventArgs(DragInitializeEvent, origin);
            origin.RaiseEvent(args);

            if (args.Data != null)
            {
                var payload = args.Data as DragPayload;
                var effects = System.Windows.DragDrop.DoDragDrop(source, payload != null ? payload.Data : args.Data, args.AllowedEffects);
                source.RaiseEvent(new DragDropCompletedEventArgs(DragDropCompletedEvent, source, effects));
            }
        }
    }

    /// <summary>
    /// The dragged data under named formats.
    /// </summary>
    public interface IDragPayload
    {
        void SetData(string format, object data);
    }

    internal class DragPayload : IDragPayload
    {
        public DataObject Data { get; } = new DataObject();

        public void SetData(string format, object data)
        {
            Data.SetData(format, data);
        }
    }

    public static class DragDropPayloadManager
    {
        /// <summary>
        /// A new, empty payload.
        /// </summary>
        public static IDragPayload GeneratePayload(object dataConverter)
        {
            return new DragPayload();
        }

        /// <summary>
        /// The data stored under the format, or null.
        /// </summary>
        public static object GetDataFromObject(object draggedData, string format)
        {
            var data = draggedData as IDataObject;
            return data != null && data.GetDataPresent(format) ? data.GetData(format) : null;
        }
    }
}
