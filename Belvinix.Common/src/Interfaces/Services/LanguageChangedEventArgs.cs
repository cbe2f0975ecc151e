/*
 * Event data carrying the CultureInfo given to the constructor, exposed as NewCulture.
 */
using System;
using System.Globalization;

namespace Belvinix.Common.Interfaces.Services
{
    public class LanguageChangedEventArgs : EventArgs
    {
        public LanguageChangedEventArgs(CultureInfo culture)
        {
            NewCulture = culture;
        }

        public CultureInfo NewCulture { get; private set; }
    }
}
