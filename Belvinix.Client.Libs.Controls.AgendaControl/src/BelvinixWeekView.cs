/*
 * Lays out a week grid of staff rows and weekday columns built from Entries, and turns a click on
 * a cell into a Navigated event. Each change of Entries calls Reload, and so does each template
 * application until MainGrid is found. Reload clears MainGrid and rebuilds it with a rotated name
 * label per staff member and one BelvinixWeekDayView per staff member and day, each given that
 * staff member's entries for the weekday. Each day view carries its date and staff in its
 * DataContext, which OnMouseDown reads back to raise Navigated. Nothing is drawn until the
 * template supplies MainGrid and Entries holds at least one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Extensions;
using Common.Extensions;
using Belvinix.Common.Ninject;
using Belvinix.Common.Language;

namespace Belvinix.Client.Libs.Controls.AgendaControl
{
    public class BelvinixWeekView : Control
    {
        /// <summary>
        /// Assigning a new collection rebuilds the grid through OnPropertyChanged; adding to or
        /// removing from the same collection does not, since the callback only runs when the
        /// property value changes.
        /// </summary>
        public static readonly DependencyProperty EntriesProperty = DependencyProperty.Register("Entries", typeof(IEnumerable<BelvinixWeekEntry>), typeof(BelvinixWeekView), new PropertyMetadata(OnPropertyChanged));

        public IEnumerable<BelvinixWeekEntry> Entries
        {
            get
            {
                return (IEnumerable<BelvinixWeekEntry>)this.GetValue(EntriesProperty);
            }
            set
            {
                this.SetValue(EntriesProperty, value);
            }
        }

        public event EventHandler<NavigateToDayEventArgs> Navigated;

        private Grid _mainGrid;
        /// <summary>
        /// Set only once MainGrid has been found, so a template applied without it leaves later
        /// template applications free to try again.
        /// </summary>
        private bool _isInitialized;

        public BelvinixWeekView()
        {
            this.DefaultStyleKey = typeof(BelvinixWeekView);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (!_isInitialized)
            {
                GetReferences();
                Reload();

                _isInitialized = _mainGrid != null;
            }
        }

        private void GetReferences()
        {
            // A MainGrid element that is not a Grid makes this cast throw; a missing one leaves
            // the field null and Reload does nothing.
            _mainGrid = (Grid)GetTemplateChild("MainGrid");
        }

        private void Reload()
        {
            if (_mainGrid == null)
            {
                return;
            }

            if (Entries == null || !Entries.Any())
            {
                return;
            }

            // One staff object per Id, the first one met, ordered by Token; every entry needs a
            // non-null Staff or this throws.
            var staffs = Entries.Select(e => e.Staff).GroupBy(s => s.Id).Select(g => g.First()).Distinct().OrderBy(u => u.Token).ToList();
            // Monday to Friday always get columns; other weekdays are appended only when some
            // entry falls on them, in enum order.
            var days = new[] { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday }
                .Union(Entries
                    .Select(e => e.Day.DayOfWeek)
                    .Distinct()
                    .OrderBy(e => e)
                    )
                .ToList();

            _mainGrid.Children.Clear();
            _mainGrid.ColumnDefinitions.Clear();
            _mainGrid.RowDefinitions.Clear();

            // Column 0 holds the staff labels and each 3-wide column is a spacer, so day k lands
            // in column 2k+2: Monday in 2, Friday in 10.
            _mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(20) });
            _mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(3) });

            for (int i = 0; i < days.Count(); i++)
            {
                _mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                _mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(3) });
            }

            int j = 0;
            foreach (var staff in staffs)
            {
                // Staff member j takes row 2j, with a 3-high spacer row after it.
                _mainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                _mainGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(3) });

                var staffNameLabel = CreateUserLabel(staff);
                staffNameLabel.SetValue(Grid.RowProperty, j * 2);
                _mainGrid.Children.Add(staffNameLabel);

                int k = 0;
                foreach (var day in days)
                {
                    var relevantEntries = Entries.Where(e => e.Staff.Id == staff.Id && e.Day.DayOfWeek == day).ToList();
                    // The cell date is the column's weekday in the week of the earliest entry, so
                    // a Sunday column shown before Saturday still carries Sunday's date.
                    var firstDate = Entries.Min(e => e.Day);
                    // Maps the weekday to its offset from Monday: Monday (1) gives 0, Friday (5)
                    // gives 4, Sunday (0) gives (0+6)%7 = 6.
                    var date = firstDate.StartOfWeek(DayOfWeek.Monday).AddDays(((int)day + 6) % 7);
                    var weekView = CreateDay(relevantEntries, day, staff, date);
                    weekView.SetValue(Grid.RowProperty, 2 * j);
                    weekView.SetValue(Grid.ColumnProperty, (2 * k) + 2);
                    weekView.MouseLeftButtonDown += OnMouseDown;
                    _mainGrid.Children.Add(weekView);
                    k++;
                }

                j++;
            }
        }

        private void OnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var src = sender as FrameworkElement;

            if (src != null)
            {
                // CreateDay set this tuple; a click on an element with any other DataContext
                // raises nothing.
                var infos = src.DataContext as Tuple<DateTime, IStaff>;

                if (infos != null)
                {
                    OnNavigated(infos.Item2, infos.Item1);
                }
            }
        }

        private BelvinixWeekDayView CreateDay(IEnumerable<BelvinixWeekEntry> entries, DayOfWeek day, IStaff staff, DateTime date)
        {
            // The weekday's enum name is the resource key for the localized title.
            return new BelvinixWeekDayView()
            {
                Entries = entries,
                Title = BelvinixInject.Get<Strings>().ResourceManager.GetString(day.ToString()),
                Interval = 10,
                Start = TimeSpan.Parse("07:00"),
                End = TimeSpan.Parse("20:00"),
                DataContext = new Tuple<DateTime, IStaff>(date, staff)
            };
        }

        private void OnNavigated(IStaff staff, DateTime date)
        {
            if (Navigated != null)
            {
                Navigated(this, new NavigateToDayEventArgs(staff, date));
            }
        }

        private Border CreateUserLabel(IStaff staff)
        {
            var result = new Border()
            {
                Background = new SolidColorBrush(Colors.White),
                BorderBrush = new SolidColorBrush(Colors.Black),
                BorderThickness = new Thickness(1)
            };

            var transformer = new RotateTransform()
            {
                Angle = -90
            };

            var textBlock = new TextBlock()
            {
                Text = "{0} {1} ({2})".F(staff.LastName, staff.FirstName, staff.Token),
                FontWeight = FontWeights.Bold,
                HorizontalAlignment = HorizontalAlignment.Center,
            };

            result.Child = textBlock;
            // A layout transform, unlike a render transform, lets the grid measure the turned
            // label, so its text runs bottom to top within the narrow first column.
            result.LayoutTransform = transformer;

            return result;
        }

        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BelvinixWeekView)d).Reload();
        }
    }
}
