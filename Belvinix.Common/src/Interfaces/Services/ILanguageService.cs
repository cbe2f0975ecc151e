/*
 * Declares the current UI culture in three forms and two ways to switch it; besides
 * INotifyPropertyChanged, a LanguageChanged event carries LanguageChangedEventArgs.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Belvinix.Common.Interfaces.Services
{
    public interface ILanguageService : INotifyPropertyChanged
    {
        CultureInfo CurrentLanguage { get; }
        string CurrentLanguageString { get; }
        string CurrentLanguageStringIso { get; }
        event EventHandler<LanguageChangedEventArgs> LanguageChanged;
        void ChangeLanguage(CultureInfo cultureInfo);
        void ChangeLanguage(string languageString);
    }
}
