/*
 * Draws one staff member's day as a grid of fixed-height interval rows with the appointments laid
 * over them, and turns row clicks and drops into commands of the CommandPackage. Setting
 * DaySummary or CommandPackage, or applying the template, runs Reload. Reload builds one
 * Border-wrapped BelvinixAppointment per appointment and then calls Redraw, which rebuilds the
 * rows and chunk grids around those same Borders. The drag-over, drag-leave and drop handlers on
 * MainGrid share RowAt and Mark to place the cue over the hovered row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GalaSoft.MvvmLight.Command;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Client.Libs.Controls.AgendaControl.Themes;
using Belvinix.Common.Interfaces.ComplexTypes;
using Telerik.Windows.DragDrop;

namespace Belvinix.Client.Libs.Controls.AgendaControl
{
    /// <summary>
    /// The day column of the agenda for one staff member: one row per interval from the agenda's
    /// start to its end, and over them the appointments, overlapping ones side by side in their
    /// chunk. A click on a free row asks for a new appointment at its time; an appointment dropped
    /// on a row is moved (or copied) to that time in this column.
    /// </summary>
    public class BelvinixAgendaDay : Control
    {
        /// <summary>
        /// Height of one interval row in pixels; BelvinixAppointment turns a resize drag into
        /// whole intervals with it.
        /// </summary>
        public const double LineHeight = 20;

        /// <summary>
        /// A change reloads all appointments; if this runs before the template is applied, Redraw
        /// returns early and OnApplyTemplate loads again.
        /// </summary>
        public static DependencyProperty DaySummaryProperty =
            DependencyProperty.Register("DaySummary", typeof (IAgendaDaySummary), typeof (BelvinixAgendaDay),
                new PropertyMetadata((d, e) => ((BelvinixAgendaDay) d).Reload()));

        public static DependencyProperty CommandPackageProperty =
            DependencyProperty.Register("CommandPackage", typeof (CommandPackage), typeof (BelvinixAgendaDay),
                new PropertyMetadata((d, e) => ((BelvinixAgendaDay) d).Reload()));

        /// <summary>
        /// Keyed by appointment summary: Reload fills it and Redraw only reuses its Borders, so a
        /// duplicate summary in the day makes Reload throw.
        /// </summary>
        private readonly Dictionary<IAgendaAppointmentSummary, Border> _appointments =
            new Dictionary<IAgendaAppointmentSummary, Border>();
        private readonly DragDropCue _cue = new DragDropCue();
        /// <summary>
        /// One entry per drawn row, in row order, so a row index from RowAt picks that row's time
        /// and staff.
        /// </summary>
        private readonly List<TimeSlotData> _slots = new List<TimeSlotData>();
        private Grid _mainGrid;

        public IAgendaDaySummary DaySummary
        {
            get { return (IAgendaDaySummary) GetValue(DaySummaryProperty); }
            set { SetValue(DaySummaryProperty, value); }
        }

        public CommandPackage CommandPackage
        {
            get { return (CommandPackage) GetValue(CommandPackageProperty); }
            set { SetValue(CommandPackageProperty, value); }
        }

        /// <summary>
        /// Lays the column out again with the appointments' current times; the appointments stay,
        /// so the one being resized keeps the mouse.
        /// </summary>
        public RelayCommand RefreshCommand { get; private set; }

        public BelvinixAgendaDay()
        {
            // The theme's style for this type supplies the template that holds MainGrid.
            DefaultStyleKey = typeof (BelvinixAgendaDay);
            RefreshCommand = new RelayCommand(Redraw);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _mainGrid = GetTemplateChild("MainGrid") as Grid;
            // Without MainGrid the control shows nothing and no drag handlers are hooked.
            if (_mainGrid == null)
            {
                return;
            }

            _mainGrid.AllowDrop = true;
            DragDropManager.AddDragOverHandler(_mainGrid, (s, e) => Mark(RowAt(e)));
            DragDropManager.AddDragLeaveHandler(_mainGrid, (s, e) => Mark(null));
            DragDropManager.AddDropHandler(_mainGrid, OnDrop);
            Reload();
        }

        private void Reload()
        {
            _appointments.Clear();
            if (DaySummary == null)
            {
                return;
            }

            foreach (var summary in DaySummary.Appointments)
            {
                var border = new Border { Margin = new Thickness(1, 0, 1, 0) };
                // Each appointment gets the command package current at Reload time, which is why a
                // new CommandPackage reloads.
                border.Child = new BelvinixAppointment
                {
                    AgendaAppointmentSummary = summary,
                    CommandPackage = CommandPackage,
                    RefreshCommand = RefreshCommand,
                    RefreshAllCommand = RefreshCommand,
                    ParentBorder = border
                };
                _appointments.Add(summary, border);
            }

            Redraw();
        }

        private void Redraw()
        {
            if (_mainGrid == null || DaySummary == null)
            {
                return;
            }

            var agenda = DaySummary.AgendaSummary;
            // Borders are reused across redraws and a WPF element can have only one parent, so
            // each old chunk grid must let go of its Borders before they go into new ones.
            foreach (var chunkGrid in _mainGrid.Children.OfType<Grid>())
            {
                chunkGrid.Children.Clear();
            }

            _mainGrid.Children.Clear();
            _mainGrid.RowDefinitions.Clear();
            _slots.Clear();

            // E.g. 08:00 to 12:00 with a 15-minute interval gives 16 rows, 08:00 through 11:45; a
            // time equal to EndTime gets no row.
            for (var time = agenda.StartTime; time < agenda.EndTime; time += TimeSpan.FromMinutes(agenda.Interval))
            {
                var slot = new TimeSlotData { Time = time, StaffId = DaySummary.StaffId };
                var row = new Border
                {
                    Background = Brushes.White,
                    BorderBrush = Brushes.LightGray,
                    BorderThickness = new Thickness(0, 0, 0, 1),
                    Child = new TextBlock { Text = time.ToString(@"hh\:mm"), FontSize = 9, Foreground = Brushes.Gray }
                };
                // slot is declared inside the loop, so each row's handler asks for its own time.
                row.MouseLeftButtonDown += (s, e) => CommandPackage.NewAppointmentCommand.Execute(
                    new NewAppointmentArgs { StaffId = slot.StaffId, Time = slot.Time });
                Grid.SetRow(row, _slots.Count);
                // Each row is LineHeight high, the same height RowAt divides by.
                _mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(LineHeight) });
                _mainGrid.Children.Add(row);
                _slots.Add(slot);
            }

            foreach (var chunk in Chunk.Of(_appointments.Keys))
            {
                var first = Chunk.Row(agenda.StartTime, chunk.Start, agenda.Interval);
                // At least one row, so a chunk whose end falls on its start row still shows.
                var rows = Math.Max(1, Chunk.Row(agenda.StartTime, chunk.End, agenda.Interval) - first);
                var chunkGrid = new Grid();
                for (var i = 0; i < rows; i++)
                {
                    chunkGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(LineHeight) });
                }

                for (var i = 0; i < chunk.Width; i++)
                {
                    chunkGrid.ColumnDefinitions.Add(new ColumnDefinition());
                }

                foreach (var appointment in chunk.Appointments)
                {
                    var border = _appointments[appointment];
                    var row = Chunk.Row(agenda.StartTime, appointment.StartTime, agenda.Interval);
                    // Rows are counted from the chunk's first row; the column is the appointment's
                    // XIndex, within chunk.Width columns.
                    Grid.SetRow(border, row - first);
                    Grid.SetRowSpan(border, Math.Max(1, Chunk.Row(agenda.StartTime, appointment.EndTime, agenda.Interval) - row));
                    Grid.SetColumn(border, appointment.XIndex);
                    chunkGrid.Children.Add(border);
                }

                Grid.SetRow(chunkGrid, first);
                Grid.SetRowSpan(chunkGrid, rows);
                _mainGrid.Children.Add(chunkGrid);
            }

            // Children.Clear removed the cue, so it is hidden and added back last, which draws it
            // above the rows and chunks.
            Mark(null);
            _mainGrid.Children.Add(_cue);
        }

        private int? RowAt(Telerik.Windows.DragDrop.DragEventArgs e)
        {
            // E.g. Y = 45 gives row 2; a point above the grid or below the last row gives null.
            var row = (int) Math.Floor(e.GetPosition(_mainGrid).Y / LineHeight);
            return row >= 0 && row < _slots.Count ? row : (int?) null;
        }

        /// <summary>
        /// The cue marks the row under a dragged appointment; null hides it.
        /// </summary>
        private void Mark(int? row)
        {
            _cue.Visibility = row == null ? Visibility.Collapsed : Visibility.Visible;
            Grid.SetRow(_cue, row ?? 0);
        }

        /// <summary>
        /// The dropped appointment keeps its duration; one taken out of the temporary storage
        /// leaves it.
        /// </summary>
        private void OnDrop(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
            Mark(null);
            // Only a BelvinixAppointment carried in the drag data is handled; anything else, or a
            // drop outside the rows, does nothing.
            var appointment = (e.Data as IDataObject)?.GetData(typeof (BelvinixAppointment)) as BelvinixAppointment;
            var row = RowAt(e);
            if (appointment == null || row == null)
            {
                return;
            }

            var summary = appointment.AgendaAppointmentSummary;
            // E.g. an appointment from 10:00 to 10:45 dropped on the 09:30 row becomes 09:30 to
            // 10:15 on this day and staff.
            var start = _slots[row.Value].Time;
            CommandPackage.UpdateAppointmentCommand.Execute(new AppointmentData
            {
                Id = summary.Id,
                Date = DaySummary.Date,
                Start = start,
                End = start + (summary.EndTime - summary.StartTime),
                StaffId = _slots[row.Value].StaffId
            });
            // Withdrawn only after the update command has run.
            if (appointment.IsInTemporaryStorage)
            {
                CommandPackage.WithdrawAppointment.Execute(appointment);
            }
        }
    }
}
