/*
 * Tracks the application's current culture and switches it on request, starting from the
 * constructing thread's UI culture. A culture change is applied on the main window's dispatcher
 * thread and on the calling thread, and becomes the default for new threads. The culture name is
 * then saved to the cache repository. Listeners are told through LanguageChanged, through
 * PropertyChanged for the three language properties, and through the Strings singleton. The string
 * overload turns a null or empty name into de-CH before delegating.
 */
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using GalaSoft.MvvmLight;

namespace Belvinix.Common.Language
{
    public class LanguageService : ILanguageService, INotifyPropertyChanged
    {
        private CultureInfo _currentLanguage;

        public LanguageService()
        {
            _currentLanguage = Thread.CurrentThread.CurrentUICulture;
        }

        public event EventHandler<LanguageChangedEventArgs> LanguageChanged;

        public void ChangeLanguage(CultureInfo cultureInfo)
        {
            // In the designer no services are resolved; if no child window service or main window
            // is found, the UI-thread update is skipped.
            if (!ViewModelBase.IsInDesignModeStatic)
            {
                BelvinixInject.TryGet<IChildWindowService>()?.MainWindow?.Dispatcher.Invoke(() =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
                });
            }

            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // Threads created later start with this culture unless they set their own.
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
            _currentLanguage = cultureInfo;

            if (!ViewModelBase.IsInDesignModeStatic)
            {
                var cacheRepository = BelvinixInject.TryGet<ICacheRepository>();
                if (cacheRepository != null)
                {
                    // Stores the culture name, e.g. "de-CH", which the string overload can take
                    // back.
                    cacheRepository.LastUsedCulture = cultureInfo.ToString();
                }
            }

            LanguageChanged?.Invoke(this, new LanguageChangedEventArgs(cultureInfo));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentLanguage)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentLanguageString)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentLanguageStringIso)));
            Strings.Singleton.ChangeCulture(cultureInfo);
        }

        public void ChangeLanguage(string languageString)
        {
            if (string.IsNullOrEmpty(languageString))
            {
                // current setting seems to be broken. Fall back to default language
                languageString = new CultureInfo("de-CH").ToString();
            }

            // An unknown culture name makes the CultureInfo constructor throw
            // CultureNotFoundException before anything changes.
            ChangeLanguage(new CultureInfo(languageString));
        }

        public CultureInfo CurrentLanguage => _currentLanguage;

        public string CurrentLanguageString => _currentLanguage.ToString();

        /// <summary>
        /// For de-CH this yields "de".
        /// </summary>
        public string CurrentLanguageStringIso => _currentLanguage.TwoLetterISOLanguageName;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps a handler removed between the null check and the call from
            // causing a null dereference.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
