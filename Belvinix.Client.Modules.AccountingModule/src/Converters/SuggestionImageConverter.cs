/*
 * Supplies the small icon shown next to a suggestion, chosen by its SuggestionSource: a star for
 * favourites, an unlit bulb for frequently used entries, and separate icons for patient, pinned
 * and search entries. For display only; ConvertBack throws NotSupportedException.
 */
namespace Belvinix.Client.Modules.AccountingModule.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media.Imaging;

    using Belvinix.Client.Modules.AccountingModule.Tools.Models;

    public class SuggestionImageConverter : IValueConverter
    {
        #region Public Methods and Operators

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or any value that is not a SuggestionSource yields no image.
            if (!(value is SuggestionSource))
            {
                return null;
            }

            // Each call creates a new BitmapImage from a relative pack URI in the Common.Belvinix
            // assembly. The file names must match resources in that assembly.
            switch ((SuggestionSource)value)
            {
                case SuggestionSource.Favourite:
                    return new BitmapImage(new Uri(@"/Common.Belvinix;component/Images/Icons/star.png", UriKind.Relative));
                case SuggestionSource.FrequentlyUsed:
                    return new BitmapImage(new Uri(@"/Common.Belvinix;component/Images/Icons/lightbulb_off.png", UriKind.Relative));
                case SuggestionSource.Patient:
                    return new BitmapImage(new Uri(@"/Common.Belvinix;component/Images/Icons/patient.png", UriKind.Relative));
                case SuggestionSource.Pinned:
                    return new BitmapImage(new Uri(@"/Common.Belvinix;component/Images/Icons/pin.png", UriKind.Relative));
                case SuggestionSource.Search:
                    return new BitmapImage(new Uri(@"/Common.Belvinix;component/Images/Icons/search.png", UriKind.Relative));
            }

            // Sources without a case, such as the None that AddableConverter.FromServiceNoSource
            // assigns, fall through to null, so those entries show no icon.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
