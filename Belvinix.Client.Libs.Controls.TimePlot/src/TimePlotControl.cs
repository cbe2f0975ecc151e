/*
 * Draws treatments as horizontal bars over a timeline of consultations, inside a templated Grid
 * named MainGrid. The grid gets one star-sized column per consultation, narrower gap columns
 * between them, and fixed 20-pixel margins at both ends. It also gets one row per treatment, with
 * thin spacer rows between them. Each treatment's start and end are mapped through
 * ConsultationDates.FindApplyingConsultationDate to a consultation column or to a margin, and a
 * colored Border holding the treatment name spans those columns. Changing Treatments,
 * Consultations or Color rebuilds everything, but nothing is drawn until the template has supplied
 * the grid and both collections are set.
 */
namespace Belvinix.Client.Libs.Controls.TimePlot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Belvinix.Client.Libs.Controls.TimePlot.Properties;
    using Belvinix.Common.Classes;
    using Belvinix.Common.Interfaces.Entities;
    using ColoredItem;

    /// <summary>
    /// A time plot control.
    /// </summary>
    public class TimePlotControl : Control
    {
        #region Dependency Properties

        /// <summary>
        /// The treatments.
        /// </summary>
        public static readonly DependencyProperty TreatmentsProperty =
            DependencyProperty.Register("Treatments", typeof(IEnumerable<ITreatmentEntry>), typeof(TimePlotControl), new PropertyMetadata(OnPropertyChanged));

        /// <summary>
        /// The consultations.
        /// </summary>
        public static readonly DependencyProperty ConsultationsProperty =
            DependencyProperty.Register("Consultations", typeof(IEnumerable<IConsultation>), typeof(TimePlotControl), new PropertyMetadata(OnPropertyChanged));

        /// <summary>
        /// The color.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(ItemColor), typeof(TimePlotControl), new PropertyMetadata(ItemColor.Grey, OnPropertyChanged));
        #endregion

        #region Private properties

        /// <summary>
        /// The _main grid.
        /// </summary>
        private Grid _mainGrid;

        /// <summary>
        /// The _is initialized.
        /// </summary>
        private bool _isInitialized;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the treatments.
        /// </summary>
        public IEnumerable<ITreatmentEntry> Treatments
        {
            get
            {
                return (IEnumerable<ITreatmentEntry>)GetValue(TreatmentsProperty);
            }

            set
            {
                // Setting any of the three properties runs OnPropertyChanged, which rebuilds the
                // whole grid from scratch through MakeVisual.
                SetValue(TreatmentsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the consultations.
        /// </summary>
        public IEnumerable<IConsultation> Consultations
        {
            get
            {
                return (IEnumerable<IConsultation>)GetValue(ConsultationsProperty);
            }

            set
            {
                SetValue(ConsultationsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public ItemColor Color
        {
            get
            {
                return (ItemColor)GetValue(ColorProperty);
            }

            set
            {
                SetValue(ColorProperty, value);
            }
        }
        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Initializes static members of the <see cref="TimePlotControl"/> class.
        /// </summary>
        static TimePlotControl()
        {
            // Points default style lookup at this type, so the theme template, which has to
            // contain a Grid named MainGrid, is applied to it.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePlotControl), new FrameworkPropertyMetadata(typeof(TimePlotControl)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimePlotControl"/> class.
        /// </summary>
        public TimePlotControl()
        {
            DefaultStyleKey = typeof(TimePlotControl);
        }
        #endregion

        #region Public and private methods

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The grid is fetched only until a template yields it. After that, later template
            // applications neither replace the grid nor redraw.
            if (!_isInitialized)
            {
                _mainGrid = GetTemplateChild("MainGrid") as Grid;

                if (_mainGrid != null)
                {
                    _isInitialized = true;
                    // Property changes made before this point returned early from MakeVisual
                    // because _mainGrid was null, so this first draw picks them up.
                    MakeVisual();
                }
            }
        }

        /// <summary>
        /// Makes the visual of the control.
        /// </summary>
        private void MakeVisual()
        {
            // A redraw needs both collections and the grid. If any of them is null, the current
            // grid contents are left untouched.
            if (Treatments == null || Consultations == null || _mainGrid == null)
            {
                return;
            }

            // Each drawing starts from an empty grid.
            _mainGrid.Children.Clear();
            _mainGrid.ColumnDefinitions.Clear();
            _mainGrid.RowDefinitions.Clear();

            int numberOfConsultations = Consultations.Count();

            // Add the columns.
            _mainGrid.ColumnDefinitions.Add(
                    new ColumnDefinition
                        {
                            Width = new GridLength(20, GridUnitType.Pixel)
                        });

            // With n consultations the columns are a 20px margin, then a 2* column per
            // consultation with a 1* gap after all but the last, then a 20px margin, giving 2n+1
            // columns. For n = 3, the consultation columns are 1, 3 and 5 and the margins are 0
            // and 6. With no consultations, only the two margins exist.
            for (int consultationIterator = 0; consultationIterator < numberOfConsultations; consultationIterator++)
            {
                _mainGrid.ColumnDefinitions.Add(
                    new ColumnDefinition
                        {
                            Width = new GridLength(2, GridUnitType.Star)
                        });

                if (consultationIterator < numberOfConsultations - 1)
                {
                    _mainGrid.ColumnDefinitions.Add(
                        new ColumnDefinition
                            {
                                Width = new GridLength(1, GridUnitType.Star)
                            });
                }
            }

            _mainGrid.ColumnDefinitions.Add(
                    new ColumnDefinition
                        {
                            Width = new GridLength(20, GridUnitType.Pixel)
                        });

            // The last column index, totalColumns - 1, is the right margin used below for dates
            // mapped past the consultations.
            int totalColumns = _mainGrid.ColumnDefinitions.Count;

            int numberOfTreatments = Treatments.Count();

            // Add the rows.
            for (int treatmentIterator = 0; treatmentIterator < numberOfTreatments; treatmentIterator++)
            {
                // Treatment k goes into row 2k. The 1* spacer rows between treatments keep the
                // bars apart by a tenth of a bar's height.
                _mainGrid.RowDefinitions.Add(
                    new RowDefinition
                    {
                        Height = new GridLength(10, GridUnitType.Star)
                    });

                if (treatmentIterator < numberOfTreatments - 1)
                {
                    _mainGrid.RowDefinitions.Add(
                        new RowDefinition
                        {
                            Height = new GridLength(1, GridUnitType.Star)
                        });
                }
            }

            // Make the controls.
            int rowNumber = 0;
            // Sorted by Date so that a consultation's list index follows its column order. The
            // lookup calls below are still passed the unsorted Consultations.
            List<IConsultation> consultations = Consultations.OrderBy(x => x.Date).ToList();
            foreach (ITreatmentEntry treatment in Treatments)
            {
                // A DateTime.MinValue result puts that end on the left margin column and a
                // DateTime.MaxValue result puts it on the right margin. Any other result has to
                // equal some consultation's calendar date (Date.Date), otherwise First throws
                // InvalidOperationException.
                DateTime cStart = ConsultationDates.FindApplyingConsultationDate(Consultations, treatment.Start);
                DateTime cEnd = ConsultationDates.FindApplyingConsultationDate(Consultations, treatment.End);

                int start;
                if (cStart == DateTime.MinValue)
                {
                    start = 0;
                }
                else if (cStart == DateTime.MaxValue)
                {
                    start = totalColumns - 1;
                }
                else
                {
                    // Index i in the sorted list maps to column 2i+1, which skips the leading
                    // margin and the gap columns. If several consultations share that calendar
                    // date, the first in date order is used.
                    start = (consultations.ToList().IndexOf(consultations.First(x => x.Date.Date == cStart)) * 2) + 1;
                }

                int end;
                if (cEnd == DateTime.MinValue)
                {
                    end = 0;
                }
                else if (cEnd == DateTime.MaxValue)
                {
                    end = totalColumns - 1;
                }
                else
                {
                    end = (consultations.ToList().IndexOf(consultations.First(x => x.Date.Date == cEnd)) * 2) + 1;
                }

                // The fill comes from the control-wide Color property, so all bars in one control
                // get the same gradient.
                var element = new Border
                                  {
                                      Background = this.GetColor(this.Color),
                                      BorderThickness = new Thickness(1),
                                      BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromRgb(153, 153, 153))
                                  };

                element.SetValue(Grid.ColumnProperty, start);
                // The span covers both end columns and every gap between them. For example, start
                // at index 0 (column 1) and end at index 2 (column 5) gives a span of 5.
                element.SetValue(Grid.ColumnSpanProperty, end - start + 1);
                // rowNumber counts treatments in enumeration order, matching the row layout built
                // above where treatment k sits in row 2k.
                element.SetValue(Grid.RowProperty, rowNumber++ * 2);

                // Names longer than the bar's width are cut with a trailing ellipsis.
                var textblock = new TextBlock
                {
                    FontFamily = new FontFamily("Lato"),
                    FontSize = 10,
                    Foreground = new SolidColorBrush(Colors.Black),
                    Text = treatment.Name,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0, 1, 0, 0)
                };

                element.Child = textblock;

                _mainGrid.Children.Add(element);
            }
        }
        
        /// <summary>
        /// Returns the color for a specific Item color.
        /// </summary>
        /// <param name="color">
        /// The color.
        /// </param>
        /// <returns>
        /// The <see cref="LinearGradientBrush"/>.
        /// </returns>
        private LinearGradientBrush GetColor(ItemColor color)
        {
            // Maps each ItemColor to a gradient from ColorHelper. Any value not listed falls back
            // to grey, which is also the Color property's default.
            switch (color)
            {
                case ItemColor.Blue:
                    return ColorHelper.BlueGradient;
                case ItemColor.Grey:
                    return ColorHelper.GreyGradient;
                case ItemColor.Orange:
                    return ColorHelper.OrangeGradient;
                case ItemColor.Purple:
                    return ColorHelper.PurpleGradient;
                case ItemColor.Red:
                    return ColorHelper.RedGradient;
                case ItemColor.Yellow:
                    return ColorHelper.YellowGradient;
                case ItemColor.Green:
                    return ColorHelper.GreenGradient;
                default:
                    return ColorHelper.GreyGradient;
            }
        }

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="d">
        /// The d.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TimePlotControl)d).MakeVisual();
        }
        #endregion
    }
}
