/*
 * Lets the user pick diagnosis codes for the invoice held by Main and writes the choice back as
 * diagnosis entries. LoadData reads the default chapter from Main's cached accounting settings,
 * fetches the TiCode diagnoses for that chapter, and flags each one that already has an entry on
 * the invoice. ApplyDiagnoses compares those flags with the invoice's entries, removing entries
 * for cleared diagnoses and adding entries for newly flagged ones. LoadData has to run first,
 * since ApplyDiagnoses reads TiDiagnoses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Enums;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.ViewModel;
using Ninject;
using TestData.Builders;

namespace Belvinix.Client.Modules.AccountingModule.ViewModels
{
    public class DiagnosisVM : ViewModelBase
    {
        private bool tiSelected;
        private IEnumerable<IDiagnosis> tiDiagnoses;
        private IEnumerable<TiChapterType> tiChapters;
        private TiChapterType tiChapter;
        private AccountingMainVM main;

        public bool TiSelected
        {
            get { return tiSelected; }
            set
            {
                if (tiSelected == value)
                {
                    return;
                }
                tiSelected = value;
                OnPropertyChanged("TiSelected");
            }
        }

        public IEnumerable<IDiagnosis> TiDiagnoses
        {
            get { return tiDiagnoses; }
            set
            {
                if (tiDiagnoses == value)
                    return;

                tiDiagnoses = value;
                OnPropertyChanged("TiDiagnoses");
            }
        }

        public IEnumerable<TiChapterType> TiChapters
        {
            get { return tiChapters; }
            set
            {
                if (tiChapters == value)
                    return;

                tiChapters = value;
                OnPropertyChanged("TiChapters");
            }
        }

        public TiChapterType TiChapter
        {
            get { return tiChapter; }
            set
            {
                if (tiChapter == value)
                    return;

                tiChapter = value;
                OnPropertyChanged("TiChapter");
            }
        }

        public AccountingMainVM Main
        {
            get { return main; }
            set
            {
                if (main == value)
                    return;

                main = value;
                OnPropertyChanged("Main");
            }
        }

        /// <summary>
        /// Injection constructor; it only stores Main, so every list stays empty until LoadData
        /// runs.
        /// </summary>
        [Inject]
        public DiagnosisVM(AccountingMainVM main)
        {
            Main = main;
        }

        /// <summary>
        /// Fills the view model with built sample data instead of repository data, and leaves Main
        /// unset.
        /// </summary>
        public DiagnosisVM()
        {
            GenerateTestData();
        }

        public override async Task LoadData()
        {
            try
            {
                IsBusy = true;
                var accountingSetting = Main.CacheRepository.AccountingSetting;
                TiSelected = true; // no other option.

                TiChapters = Enumeration.GetAll<TiChapterType>();
                // The stored setting is a raw value, converted here into the matching
                // TiChapterType before the query uses it.
                TiChapter = Enumeration.FromValue<TiChapterType>(accountingSetting.DefaultTiChapter);
                var diagnoses = await Main.AccountingRepository.GetDiagnosesForTypeAndChapter(DiagnosisType.TiCode, TiChapter);
                var diagnosisList = diagnoses.ToList();
                // The |= keeps a flag set by an earlier entry, so entries for Ids 4 and 9 leave
                // both diagnosis 4 and diagnosis 9 selected after the loop.
                foreach (var diagnosisEntry in Main.Invoice.DiagnosisEntries)
                    diagnosisList.ForEach(
                        d => d.IsSelected |= d.Id == diagnosisEntry.DiagnosisId);
                // OrderBy is deferred, so TiDiagnoses re-sorts diagnosisList each time it is
                // enumerated, and the IsSelected flags the view changes stay on the listed
                // objects.
                TiDiagnoses = diagnosisList.OrderBy(x => x.Code);

            }
            catch (Exception ex)
            {
                // A failure in the settings lookup, the query or the marking is shown in an error
                // window instead of being thrown.
                ChildWindowService.ShowLoadingErrorWindow(ex, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public void ApplyDiagnoses()
        {

            // Every existing entry's DiagnosisId must appear in TiDiagnoses, because First throws
            // otherwise; ToList evaluates the query fully before any Remove runs.
            Main.Invoice.DiagnosisEntries
                .Where(de => TiDiagnoses.First(d => d.Id == de.DiagnosisId).IsSelected == false).
                ToList().ForEach(de => Main.AccountingRepository.Remove(de));


            // Runs after the removals, so All checks only the remaining entries; a selected
            // diagnosis gets a new entry only when no entry carries its Id, so a second call adds
            // no duplicates.
            TiDiagnoses.Where(d => d.IsSelected && Main.Invoice.DiagnosisEntries.All(de => de.DiagnosisId != d.Id))
                .Select(d => Main.AccountingBusinessEngine.DiagnosisToEntry(d, Main.Invoice))
                .ToList()
                .ForEach(de => Main.AccountingRepository.Add(de));

        }

        private void GenerateTestData()
        {
            TiSelected = true;

            // Three diagnoses built with IsSelected set are united with three default ones, giving
            // both checked and unchecked rows.
            TiDiagnoses =
                new DiagnosisBuilder().With(x => { x.IsSelected = true; }).Get(3).
                    Union(new DiagnosisBuilder().Get(3));

            TiChapters = Enumeration.GetAll<TiChapterType>();

            TiChapter = TiChapterType.P;
        }
    }
}
