/*
 * Draws one agenda appointment as a templated WPF control, with a coloured background, clickable
 * action images, a comment and a status box, a resize handle and drag support. OnApplyTemplate
 * finds the named template parts, fills them from AgendaAppointmentSummary and wires the image
 * clicks to the commands in CommandPackage, passing the summary along. After each click SetColor
 * repaints the background and calls SetVisibiltiy, which picks the buttons to show from the
 * summary's Type and Color. Dragging the resize rectangle changes the summary's EndTime in steps
 * of the agenda interval and calls RefreshCommand, RefreshAllCommand and NotifyTimeChangeCommand.
 * _doRaiseEvents is switched off while the code itself writes values into the controls, so those
 * writes do not run commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Point = System.Windows.Point;
using Telerik.Windows.DragDrop;
using System.Windows.Markup;

namespace Belvinix.Client.Libs.Controls.AgendaControl
{
    public class BelvinixAppointment : Control
    {
        /// <summary>
        /// Registered under the name "AgendaAppointmentSummary" and read and written through the
        /// AgendaAppointmentSummary property; the field name itself is not used in the
        /// registration.
        /// </summary>
        public static DependencyProperty AgendaDaySummaryProperty =
            DependencyProperty.Register("AgendaAppointmentSummary", typeof (IAgendaAppointmentSummary),
                typeof (BelvinixAppointment));

        public static DependencyProperty CommandPackageProperty =
            DependencyProperty.Register("CommandPackage", typeof (CommandPackage), typeof (BelvinixAppointment));

        /// <summary>
        /// Registered without metadata, so its default would be false; the constructor sets it to
        /// true.
        /// </summary>
        public static DependencyProperty CanClickProperty =
            DependencyProperty.Register("CanClick", typeof (bool), typeof (BelvinixAppointment));

        private Image _colorImage;

        private Image _patientResetImage;
        private Image _patientInImage;
        private Image _patientOutImage;
        private Image _patientChangeImage;

        private Image _editAppointmentImage;
        private Image _editRecurringAppointmentImage;
        private Image _moveImage;

        private TextBox _commentTextBox;
        private TextBox _statusTextBox;

        private TextBlock _patientTextBlock;
        private Grid _mainGrid;

        private bool _isResizing;
        private Rectangle _resize;
        private double _resizeLastStep;
        private bool _isInitialized;
        /// <summary>
        /// Background colour pairs indexed by AgendaAppointmentSummary.Color. Item1 is the top
        /// colour of the gradient and Item2 the bottom.
        /// </summary>
        private readonly List<Tuple<Color, Color>> _colors;
        /// <summary>
        /// Cleared while the control writes into its own controls, so handlers such as TextChanged
        /// do not run commands for changes the user did not make.
        /// </summary>
        private volatile bool _doRaiseEvents;

        public IAgendaAppointmentSummary AgendaAppointmentSummary
        {
            get { return (IAgendaAppointmentSummary) GetValue(AgendaDaySummaryProperty); }
            set { SetValue(AgendaDaySummaryProperty, value); }
        }

        public CommandPackage CommandPackage
        {
            get { return (CommandPackage) GetValue(CommandPackageProperty); }
            set { SetValue(CommandPackageProperty, value); }
        }

        public bool CanClick
        {
            get { return (bool) GetValue(CanClickProperty); }
            set { SetValue(CanClickProperty, value); }
        }

        public RelayCommand RefreshCommand { get; set; }
        public RelayCommand RefreshAllCommand { get; set; }
        public Border ParentBorder { get; set; }

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public bool IsInTemporaryStorage { get; set; }

        public BelvinixAppointment()
        {
            DefaultStyleKey = typeof (BelvinixAppointment);

            _colors = new List<Tuple<Color, Color>>
            {
                ColorHelper.Blue,
                new Tuple<Color, Color>(ColorHelper.LightRed.Item2, ColorHelper.LightRed.Item1),
                ColorHelper.Orange,
                ColorHelper.Green,
                ColorHelper.Grey
            };
            CanClick = true;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template can be applied more than once; this guard stops the handlers below from
            // being subscribed a second time.
            if (_isInitialized)
            {
                return;
            }

            GetReferences();

            // If a part is missing, the method returns before _isInitialized is set, so the next
            // template application tries again.
            if (!AreAllControlsReferenced())
            {
                return;
            }

            _doRaiseEvents = false; //Needed in case when SetValues would raising the events
            SetValues();
            SetupResize();
            SetColor();
            _doRaiseEvents = true;
            // Info may carry <b> tags and newlines. It is turned into a small XAML TextBlock and
            // shown as the grid's tooltip.
            var  toolTipText = AgendaAppointmentSummary .Info;

            if (toolTipText != null)
            {
                // Escaping first turns any markup in Info into plain text. Only the escaped bold
                // tags are then turned back into Runs. For example "a <b>x</b>\nb" becomes "a <Run
                // FontWeight="Bold">x</Run><LineBreak/>b".
                toolTipText = SecurityElement.Escape(toolTipText);
                toolTipText = toolTipText.Replace("&lt;b&gt;", "<Run FontWeight=\"Bold\">");
                toolTipText = toolTipText.Replace("&lt;/b&gt;", "</Run>");
                toolTipText = toolTipText.Replace("\n", "<LineBreak/>");
                // Style is set to null so the TextBlock does not take an implicit TextBlock style
                // from the resources around it.
                toolTipText =
                    "<TextBlock xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" Style=\"{x:Null}\">"
                    + toolTipText
                    + "</TextBlock>";


                // The string is encoded as UTF-16 so the bytes match Encoding.Unicode when
                // XamlReader.Load parses the stream.
                var stream = new MemoryStream(Encoding.Unicode.GetBytes(toolTipText));
                _mainGrid.SetValue(ToolTipService.ToolTipProperty, XamlReader.Load(stream));
            }
            

            SizeChanged += (s, e) =>
            {
                // Keeps the control 2 pixels narrower than its parent border. Widths of zero or
                // less, seen before layout, are ignored.
                if (ParentBorder != null && ParentBorder.ActualWidth > 0)
                {
                    MaxWidth = ParentBorder.ActualWidth - 2;
                }
            };

            HookUpCommands();
            DragDropManager.AddDragInitializeHandler(_mainGrid, OnDragInitialize);

            _isInitialized = true;
        }

        private void OnDragInitialize(object sender, DragInitializeEventArgs e)
        {
            // The drag payload is the control itself, so a drop target gets the whole appointment,
            // summary included.
            e.Data = this;
        }

        private void HookUpCommands()
        {
            // Every image handler runs its command only when clicking is allowed and events are
            // not suppressed. The handlers that end with SetColor call it in either case, so the
            // background and button set are rebuilt from the summary as it stands after the
            // command.
            _colorImage.MouseLeftButtonDown += (s, e) =>
            {
                if (CanClick && _doRaiseEvents)
                {
                    CommandPackage.NotifyCommentChangeCommand.Execute(AgendaAppointmentSummary);
                }
                
                SetColor();
            };

            _patientInImage.MouseLeftButtonDown += (s, e) =>
            {
                if (CanClick && _doRaiseEvents)
                {
                    CommandPackage.PatientInCommand.Execute(AgendaAppointmentSummary);
                }
              
                SetColor();
            };

            _patientOutImage.MouseLeftButtonDown += (s, e) =>
            {
                if (CanClick && _doRaiseEvents)
                {
                    CommandPackage.PatientOutCommand.Execute(AgendaAppointmentSummary);
                }
                
                SetColor();
            };

            _patientChangeImage.MouseLeftButtonDown += (s, e) =>
            {
                if (CanClick && _doRaiseEvents)
                {
                    CommandPackage.PatientChangeCommand.Execute(AgendaAppointmentSummary);
                }
              
                SetColor();
            };
            _patientResetImage.MouseLeftButtonDown += (s, e) =>
            {
                if (CanClick && _doRaiseEvents)
                {
                    CommandPackage.PatientResetCommand.Execute(AgendaAppointmentSummary);
                }
          
                SetColor();
            };
            _editAppointmentImage.MouseLeftButtonDown += (s, e) =>
            {
                if (CanClick && _doRaiseEvents)
                {
                    CommandPackage.EditAppointmentCommand.Execute(AgendaAppointmentSummary);
                }
            };
            _editRecurringAppointmentImage.MouseLeftButtonDown += (s, e) =>
            {
                if (CanClick && _doRaiseEvents)
                {
                    CommandPackage.EditRecurringAppointmentCommand.Execute(AgendaAppointmentSummary);
                }
            };
            // The comment is copied into the summary even while events are suppressed. In that
            // case it only writes back the same text that the resize refresh just loaded from the
            // summary.
            _commentTextBox.TextChanged += (s, e) =>
            {
                AgendaAppointmentSummary.Comment = _commentTextBox.Text;
                if (CommandPackage != null && _doRaiseEvents)
                {
                    CommandPackage.NotifyCommentChangeCommand.Execute(AgendaAppointmentSummary);
                }
            };
            // This click ignores CanClick and only acts on patient appointments. A PatientId of
            // null or 0 starts a new patient; any other id opens that patient.
            _patientTextBlock.MouseLeftButtonDown += (s, e) =>
            {
                if (AgendaAppointmentSummary.Type == AppointmentType.PatientAppointment.Value && _doRaiseEvents)
                {
                    if ((AgendaAppointmentSummary.PatientId == null) ||
                        (AgendaAppointmentSummary.PatientId == 0))
                    {
                        CommandPackage.NewPatientCommand.Execute(AgendaAppointmentSummary);
                    }
                    else
                    {
                        CommandPackage.PatientSelectCommand.Execute(AgendaAppointmentSummary);
                    }
                }
            };
        }

        private void SetValues()
        {
            // The title is shown as it is. The foreground brush shows the billing state:
            // modifiedBrush when IsBilled is true, notModifiedBrush otherwise.
            if (AgendaAppointmentSummary != null)
            {
                var notModifiedBrush = new SolidColorBrush(Color.FromArgb(255, 204, 0, 0));
                var modifiedBrush = new SolidColorBrush(Color.FromArgb(255, 0, 68, 0));

                _patientTextBlock.Text = AgendaAppointmentSummary.Title;

                if (AgendaAppointmentSummary.IsBilled)
                {
                    _patientTextBlock.Foreground = modifiedBrush;
                }
                else
                {
                    _patientTextBlock.Foreground = notModifiedBrush;
                }
            }
        }

        /// <summary>
        /// CanClick false hides every action image. Otherwise all start visible and are narrowed
        /// down by the appointment type.
        /// </summary>
        private void SetVisibiltiy()
        {
            var isAvailable = Visibility.Visible;

            if (!CanClick)
            {
                isAvailable = Visibility.Collapsed;
            }

            _colorImage.Visibility = isAvailable;
            _editAppointmentImage.Visibility = isAvailable;
            _editRecurringAppointmentImage.Visibility = isAvailable;
            _patientChangeImage.Visibility = isAvailable;
            _patientInImage.Visibility = isAvailable;
            _patientOutImage.Visibility = isAvailable;
            _patientResetImage.Visibility = isAvailable;

            if (CanClick)
            {
                // Patient appointments hide the colour and recurring images. Color 0 leaves only
                // "in" among the patient images. Color 1 or 2 hides only "in". Any other value
                // hides "out" and "change", leaving "in" and "reset".
                if (AgendaAppointmentSummary.Type == AppointmentType.PatientAppointment.Value)
                {
                    _colorImage.Visibility = Visibility.Collapsed;

                    _editRecurringAppointmentImage.Visibility = Visibility.Collapsed;

                    if (AgendaAppointmentSummary.Color == 0)
                    {
                        _patientResetImage.Visibility = Visibility.Collapsed;
                        _patientOutImage.Visibility = Visibility.Collapsed;
                        _patientChangeImage.Visibility = Visibility.Collapsed;
                    }
                    else if (AgendaAppointmentSummary.Color > 0 && AgendaAppointmentSummary.Color < 3)
                    {
                        _patientInImage.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        _patientOutImage.Visibility = Visibility.Collapsed;
                        _patientChangeImage.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    // Other appointment types keep only the edit images. The recurring one is
                    // shown when RecurringAppointmentId is 0 or more.
                    _editRecurringAppointmentImage.Visibility =
                        AgendaAppointmentSummary.RecurringAppointmentId >= 0
                            ? Visibility.Visible
                            : Visibility.Collapsed;

                    _colorImage.Visibility = Visibility.Collapsed;
                    _patientResetImage.Visibility = Visibility.Collapsed;
                    _patientInImage.Visibility = Visibility.Collapsed;
                    _patientOutImage.Visibility = Visibility.Collapsed;
                    _patientChangeImage.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void SetupResize()
        {
            _resize.MouseLeftButtonDown += (s, e) => { ResizeStart(e); };

            _resize.MouseLeftButtonUp += (s, e) => { ResizeComplete(s as Rectangle); };

            _resize.MouseMove += (s, e) =>
            {
                if (_isResizing)
                {
                    Resizing(e);
                }
            };

            // The rectangle's size change is used as the trigger to reload the comment and status
            // text. Events are suppressed meanwhile, so TextChanged does not report the reload as
            // a comment change.
            _resize.SizeChanged += (s, e) =>
            {
                _doRaiseEvents = false;

                // Formatting with "{0}" turns a null Comment into an empty string before it is
                // assigned to the TextBox.
                var newText1 = string.Format("{0}", AgendaAppointmentSummary.Comment);

                _commentTextBox.Text = newText1;

                // The status box appears only for patient appointments whose Status is not blank;
                // otherwise it is collapsed.
                if (AgendaAppointmentSummary.Type ==
                    AppointmentType.PatientAppointment.Value &&
                    !String.IsNullOrWhiteSpace(AgendaAppointmentSummary.Status))
                {
                    _statusTextBox.Visibility = Visibility.Visible;

                    var newText2 = string.Format("{0}", AgendaAppointmentSummary.Status);

                    _statusTextBox.Text = newText2;
                }
                else
                {
                    _statusTextBox.Visibility = Visibility.Collapsed;
                }

                _doRaiseEvents = true;
            };
        }

        private bool AreAllControlsReferenced()
        {
            // The template parts checked here must all exist before OnApplyTemplate fills and
            // wires the control.
            return _patientInImage != null &&
                   _patientOutImage != null &&
                   _patientChangeImage != null &&
                   _editAppointmentImage != null &&
                   _editRecurringAppointmentImage != null &&
                   _patientTextBlock != null &&
                   _commentTextBox != null &&
                   _resize != null &&
                   _moveImage != null &&
                   _statusTextBox != null &&
                   _mainGrid != null &&
                   _colorImage != null;
        }

        private void GetReferences()
        {
            _colorImage = GetTemplateChild("ColorImage") as Image;

            _moveImage = GetTemplateChild("MoveImage") as Image;

            _patientResetImage = GetTemplateChild("PatientResetImage") as Image;
            _patientInImage = GetTemplateChild("PatientInImage") as Image;
            _patientOutImage = GetTemplateChild("PatientOutImage") as Image;
            _patientChangeImage = GetTemplateChild("PatientChangeImage") as Image;

            _editAppointmentImage = GetTemplateChild("EditAppointmentImage") as Image;
            _editRecurringAppointmentImage = GetTemplateChild("EditRecurringAppointmentImage") as Image;

            _patientTextBlock = GetTemplateChild("PatientTextBlock") as TextBlock;
            _commentTextBox = GetTemplateChild("CommentTextBox") as TextBox;
            _statusTextBox = GetTemplateChild("StatusTextBox") as TextBox;

            _mainGrid = GetTemplateChild("MainGrid") as Grid;
            _resize = GetTemplateChild("Resize") as Rectangle;
        }

        /// <summary>
        /// A DidNotAppear appointment gets diagonal stripes. Other appointments get a vertical
        /// gradient from their colour pair. The visibility update runs even when no summary is set.
        /// </summary>
        private void SetColor()
        {
            if (AgendaAppointmentSummary != null)
            {
                if (AgendaAppointmentSummary.DidNotAppear)
                {
                    var colorTup = GetColorForAppointment();
                    // The pair is swapped and both colours made partly transparent (alpha 133 and
                    // 144), so the two stripe colours stay distinct from the solid gradients.
                    colorTup = new Tuple<Color, Color>(
                        Color.FromArgb(133, colorTup.Item2.R, colorTup.Item2.G, colorTup.Item2.B),
                        Color.FromArgb(144, colorTup.Item1.R, colorTup.Item1.G, colorTup.Item1.B));
                    // With absolute mapping from (0,0) to (18,18) and repeat spread, the jump from
                    // 0.526 to 0.527 gives hard-edged 45-degree stripes about 18 pixels apart
                    // along the diagonal.
                    var brush = new LinearGradientBrush
                    {
                        EndPoint = new Point(18, 18),
                        MappingMode = BrushMappingMode.Absolute,
                        SpreadMethod = GradientSpreadMethod.Repeat,
                        StartPoint = new Point(0, 0),
                        GradientStops = new GradientStopCollection
                        {
                            new GradientStop {Color = colorTup.Item1},
                            new GradientStop {Color = colorTup.Item1, Offset = 0.526},
                            new GradientStop {Color = colorTup.Item2, Offset = 0.527},
                            new GradientStop {Color = colorTup.Item2, Offset = 1}
                        }
                    };
                    _mainGrid.Background = brush;
                }
                else
                {
                    GradientStopCollection stopCollection;
                    // Color 0 combined with IsAlternativeColor takes the purple pair instead of
                    // the first _colors entry. GetColorForAppointment makes the same choice for
                    // the striped brush.
                    if ((AgendaAppointmentSummary.Color == 0) && (AgendaAppointmentSummary.IsAlternativeColor))
                    {
                        stopCollection = new GradientStopCollection
                        {
                            new GradientStop {Color = ColorHelper.Purple.Item1, Offset = 0.0},
                            new GradientStop {Color = ColorHelper.Purple.Item1, Offset = 0.6},
                            new GradientStop {Color = ColorHelper.Purple.Item2, Offset = 1.0}
                        };
                    }
                    else
                    {
                        var tup = _colors[AgendaAppointmentSummary.Color];
                        stopCollection = new GradientStopCollection
                        {
                            new GradientStop {Color = tup.Item1, Offset = 0.0},
                            new GradientStop {Color = tup.Item1, Offset = 0.6},
                            new GradientStop {Color = tup.Item2, Offset = 1.0}
                        };
                    }
                    _mainGrid.Background = new LinearGradientBrush
                    {
                        StartPoint = new Point(0.5, 0),
                        EndPoint = new Point(0.5, 1),
                        GradientStops = stopCollection
                    };
                }
            }

            SetVisibiltiy();
        }

        private Tuple<Color, Color> GetColorForAppointment()
        {
            if ((AgendaAppointmentSummary.Color == 0) && (AgendaAppointmentSummary.IsAlternativeColor))
            {
                return ColorHelper.Purple;
            }
            return _colors[AgendaAppointmentSummary.Color];
        }

        private void ResizeStart(MouseButtonEventArgs e)
        {
            var rect = e.OriginalSource as Rectangle;
            if (rect == null)
            {
                return;
            }
            // Capturing the mouse keeps move and button-up events coming to the rectangle while
            // the pointer is dragged outside it. The drag starts only if the capture succeeds.
            if (rect.CaptureMouse())
            {
                _isResizing = true;
                // Positions are taken relative to the root (null) rather than to this control. The
                // control moves and grows while resizing, so its own coordinates would shift under
                // the pointer.
                var pos = e.GetPosition(null);
                _resizeLastStep = pos.Y;
            }
        }

        private void ResizeComplete(Rectangle rect)
        {
            if (rect == null)
            {
                throw new ArgumentNullException("rect");
            }

            // Releases the capture taken in ResizeStart and resets the drag state. It then asks
            // for a full refresh and reports the new time through the command package.
            rect.ReleaseMouseCapture();
            _isResizing = false;
            _resizeLastStep = 0;
            RefreshAllCommand.Execute(null);
            CommandPackage.NotifyTimeChangeCommand.Execute(AgendaAppointmentSummary);
        }

        private void Resizing(MouseEventArgs e)
        {
            var pos = e.GetPosition(null);
            var newPos = pos.Y;
            // Nothing happens until the pointer has moved more than one LineHeight from the last
            // applied position. A move of exactly one LineHeight does not count.
            var difference = newPos - _resizeLastStep;
            if ((difference > BelvinixAgendaDay.LineHeight) || (difference < -BelvinixAgendaDay.LineHeight))
            {
                // Example: with LineHeight 20 and a move of 45 pixels down, step is floor(2.25) =
                // 2. With an interval of 15 minutes, EndTime moves 30 minutes later.
                var step = (int) Math.Floor(Math.Abs(difference/BelvinixAgendaDay.LineHeight));
                var sign = Math.Sign(difference);
                int interval = AgendaAppointmentSummary.DaySummary.AgendaSummary.Interval;
                var span = new TimeSpan(0, interval*step, 0);
                var newTime = AgendaAppointmentSummary.EndTime;
                if (sign > 0)
                {
                    newTime += span;
                }
                else
                {
                    newTime -= span;
                }

                // An end time that would leave less than one interval after StartTime is not
                // applied. The steps are still used up because _resizeLastStep moves on below.
                if ((newTime - AgendaAppointmentSummary.StartTime).TotalMinutes >= interval)
                {
                    AgendaAppointmentSummary.EndTime = newTime;
                }

                // The anchor jumps to the pointer, not by whole steps, so the remaining pixels (5
                // in the example above) are dropped rather than carried over.
                _resizeLastStep = newPos;

                RefreshCommand.Execute(null);
            }
        }
    }
}
