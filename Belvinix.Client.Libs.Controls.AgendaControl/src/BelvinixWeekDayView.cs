/*
 * Lays out day entries as bordered blocks on a grid whose rows are time slots of Interval minutes
 * between Start and End. A time label column and a narrow spacer come before the entry columns.
 * The first template application and every change to a registered property call Reload, which
 * rebuilds the grid from scratch. Reload sweeps the scanline points once to find the greatest
 * number of entries open at the same time, which sets the number of entry columns, then places
 * each entry in the column its begin point carries. Nothing is drawn until the template supplies a
 * Grid named MainGrid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Common.Classes;

namespace Belvinix.Client.Libs.Controls.AgendaControl
{
    /// <summary>
    /// A control that shows entries as blocks on a time scale, placing overlapping entries side by side
    /// </summary>
    public class BelvinixWeekDayView : Control
    {

        /// <summary>
        /// change handler for the DependencyProperties; reloads the view
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((BelvinixWeekDayView)d).Reload();
        }

        #region Bindable properties

        /// <summary>
        /// Gets or sets the day entries
        /// </summary>
        public IEnumerable<BelvinixWeekEntry> Entries {
            get { return (IEnumerable<BelvinixWeekEntry>)GetValue(EntriesProperty); }
            set { SetValue(EntriesProperty, value); }
        }

        /// <summary>
        /// Only assigning a new collection calls Reload; the control subscribes to no change
        /// notifications of the collection itself.
        /// </summary>
        public static readonly DependencyProperty EntriesProperty =
            DependencyProperty.Register("Entries", typeof(IEnumerable<BelvinixWeekEntry>),
            typeof(BelvinixWeekDayView), new PropertyMetadata(PropertyChanged));

        /// <summary>
        /// Gets or sets the title
        /// </summary>
        public string Title {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string),
            typeof(BelvinixWeekDayView), new PropertyMetadata(PropertyChanged));

        /// <summary>
        /// Gets or sets the start time
        /// </summary>
        public TimeSpan Start {
            get { return (TimeSpan)GetValue(StartProperty); }
            set { SetValue(StartProperty, value); }
        }

        public static readonly DependencyProperty StartProperty =
            DependencyProperty.Register("Start", typeof(TimeSpan),
            typeof(BelvinixWeekDayView), new PropertyMetadata(PropertyChanged));

        /// <summary>
        /// Gets or sets the end time
        /// </summary>
        public TimeSpan End {
            get { return (TimeSpan)GetValue(EndProperty); }
            set { SetValue(EndProperty, value); }
        }

        public static readonly DependencyProperty EndProperty =
            DependencyProperty.Register("End", typeof(TimeSpan),
            typeof(BelvinixWeekDayView), new PropertyMetadata(PropertyChanged));

        /// <summary>
        /// Gets or sets the interval in minutes.
        /// </summary>
        public int Interval {
            // Minutes per grid row; Reload draws nothing while this is zero or less.
            get { return (int)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }

        public static readonly DependencyProperty IntervalProperty =
            DependencyProperty.Register("Interval", typeof(int),
            typeof(BelvinixWeekDayView), new PropertyMetadata(PropertyChanged));

        #endregion

        #region Private variables

        /// <summary>
        /// True, once the control has been initialized with all sub controls; false otherwise
        /// </summary>
        private volatile bool _isInitialized = false;
        private Grid _mainGrid;
        private List<Color> _colors;
        #endregion

        #region Constructor

        public BelvinixWeekDayView()
        {
            // Makes the control pick up its template from the theme style keyed by this type,
            // which must contain MainGrid.
            this.DefaultStyleKey = typeof(BelvinixWeekDayView);
        }
        
        #endregion

        /// <summary>
        /// Gets the references to all sub controls
        /// </summary>
        private void GetReferences()
        {
            _mainGrid = (Grid)GetTemplateChild("MainGrid");
        }


        /// <summary>
        /// Called when the control template is applied
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            
            // Do not initialize twice.
            if (!_isInitialized) {
                GetReferences();
                // Stays false when MainGrid is missing, so a later template application tries
                // again.
                _isInitialized = _mainGrid != null;
                Reload();
            }
        }

        /// <summary>
        /// Each guard returns before the grid is cleared, so whatever was drawn before stays on
        /// screen.
        /// </summary>
        private void Reload() {
            if (Start >= End) return;
            if (Entries == null || !Entries.Any()) return;
            if (Interval <= 0) return;
            if (_mainGrid == null) return;

            _mainGrid.Children.Clear();
            _mainGrid.ColumnDefinitions.Clear();
            _mainGrid.RowDefinitions.Clear();

            _mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            // Column 0 holds the hour labels and column 1 is a 3-pixel gap, which is why entries
            // are placed from column 2.
            _mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3) }); 

            // Each entry gives a begin and an end point, the begin point with the entry's column.
            var points = ScanlinePoint.ForEntries(Entries);

            // With points in time order, count is the number of entries open at each point; for A
            // 9:00–10:00 and B 9:30–10:30 the points run begin A, begin B, end A, end B, count
            // goes 1, 2, 1, 0, and maxCount ends at 2, giving two star columns.
            int maxCount = 0;
            int count = 0;

            foreach (var point in points) {
                if (point.Type == ScanlinePointType.Begin) {
                    count++;
                } else {
                    count--;
                }

                maxCount = Math.Max(maxCount, count);
            }

            for (int i = 0; i < maxCount; i++) {
                _mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }

            // With Interval 15 this is 4, so every fourth row gets an hour label spanning four
            // rows.
            var intervalsPerHour = 60 / Interval;

            // The bound is a double, so a partial last slot still gets a row: 8:00 to 9:10 at 15
            // minutes gives 70/15 ≈ 4.67 and rows 0 to 4.
            for (int i = 0; i < (End - Start).TotalMinutes / Interval; i++) {
                _mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

                if (i % intervalsPerHour == 0) {
                    var timeRect = CreateTimeRect(i);
                    timeRect.SetValue(Grid.RowProperty, i);
                    timeRect.SetValue(Grid.RowSpanProperty, intervalsPerHour);
                    _mainGrid.Children.Add(timeRect);
                }
            }

            foreach (var point in points) {
                if (point.Type == ScanlinePointType.Begin) {
                    var rect = CreateRectangle(point.Entry);

                    // Casting truncates, so an entry starting mid-slot lands in the slot
                    // containing its start; Start 8:00, begin 9:30, Interval 15 gives row 6, and a
                    // 45-minute entry spans 3 rows.
                    var rowIndex = (int)((point.Time - Start).TotalMinutes / Interval);
                    var rowSpan = (int)((point.Entry.End - point.Entry.Start).TotalMinutes / Interval);

                    rect.SetValue(Grid.RowProperty, rowIndex);
                    // An entry shorter than one Interval gets a span of 0 and keeps the default
                    // span of one row.
                    if (rowSpan > 0) {
                        rect.SetValue(Grid.RowSpanProperty, rowSpan);
                    }

                    rect.SetValue(Grid.ColumnProperty, point.Index + 2); // 2 because of the timescale and margin
                    _mainGrid.Children.Add(rect);
                }
            }
        }

        private Border CreateRectangle(BelvinixWeekEntry entry) {
            // The list is rebuilt on every call, and entry.Color is used as an index into these
            // five colors; a null Color takes the first one.
            _colors = new List<Color> {
                ColorHelper.Blue.Item2,
                ColorHelper.LightRed.Item1,
                ColorHelper.Orange.Item2,
                ColorHelper.Green.Item2,
                ColorHelper.Grey.Item2,
            };

            var colorBrush = new SolidColorBrush(entry.Color == null ? _colors[0] : _colors[entry.Color.Value]);

            // The special flag overrides whatever color was picked above.
            if (entry.IsSpecialColor) {
                colorBrush = new SolidColorBrush(ColorHelper.Purple.Item2);
            }

            return new Border {
                Background = colorBrush,
                BorderThickness = new Thickness(1),
                BorderBrush = new SolidColorBrush(Color.FromArgb(150, 0, 0, 0)),
                Margin = new Thickness(1)
            };
        }

        private Border CreateTimeRect(int row) {
            var border = new Border {
                Background = new SolidColorBrush(Color.FromArgb(15, 0, 0, 0)),
                Margin = new Thickness(2),
                Child = new TextBlock {
                    Text = (Start.Add(new TimeSpan(0, ((row * Interval)), 0))).ToString("hh") + ":00",
                    FontSize = 8,
                    VerticalAlignment = VerticalAlignment.Center
                }
            };

            return border;
        }

    }
}
