/*
 * Loads document templates, groups them by category for display and lets the user pick one to
 * start creating a report. LoadData awaits GetTemplates, which fetches templates from the
 * reporting repository and publishes them as Entries; any load failure is shown in an error
 * window, and IsBusy is reset either way. PickCommand is built only by the repository constructor
 * and navigates with the chosen template's Id. The parameterless constructor fills Entries with
 * generated sample data only in design mode, leaving the repository and command unset.
 */
using Common.Enums;
using FizzWare.NBuilder;
using Belvinix.Client.Modules.Reporting.Tools;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belvinix.Client.Modules.Reporting.ViewModels
{
    public class PickReportVM : ViewModelBase
    {
        //Fields
        private readonly IReportingRepository _reportingRepository;

        //Properties
        private IEnumerable<CategoryWithTemplates> entries;
        public IEnumerable<CategoryWithTemplates> Entries
        {
            get { return entries; }
            set
            {
                // Reference comparison: assigning the same sequence object again raises no
                // PropertyChanged.
                if (entries == value) return;
                entries = value;
                OnPropertyChanged("Entries");
            }
        }

        private RelayCommand<IDocumentTemplate> pickCommand;
        public RelayCommand<IDocumentTemplate> PickCommand
        {
            get { return pickCommand; }
            set
            {
                if (pickCommand == value) return;
                pickCommand = value;
                OnPropertyChanged("PickCommand");
            }
        }


        #region .ctor

        public PickReportVM(IReportingRepository reportingRepository)
        {
            this._reportingRepository = reportingRepository;
            PickCommand = new RelayCommand<IDocumentTemplate>(Pick);
        }
        public PickReportVM()
        {
            if (IsInDesignMode)
                GenerateTestData();
        }

        #endregion

        public override async Task LoadData()
        {
            try
            {
                // GetTemplates sets IsBusy to true itself, and the finally block below clears it,
                // so a failing repository call still ends the busy state.
                await GetTemplates();
            }
            catch (Exception e)
            {
                ChildWindowService.ShowLoadingErrorWindow(e, LogLevel.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task GetTemplates()
        {
            IsBusy = true;
            // Every template needs a non-null Category, because the grouping key reads
            // Category.Name; otherwise the exception surfaces through LoadData's error window.
            var templates = await _reportingRepository.GetTemplatesForList();
            // The grouping is a deferred query, so each enumeration by the view re-runs grouping
            // and sorting over templates. Categories appear in the order they first occur in
            // templates, and only each group's templates are sorted by title.
            Entries = templates.GroupBy(x => x.Category.Name).Select(g => new CategoryWithTemplates() { Category = g.Key, Templates = g.OrderBy(x => x.Title) });
        }

        private void Pick(IDocumentTemplate item)
        {
            // A null command parameter is ignored rather than navigating.
            if (item == null) return;
            NavigationService.ToCreateReport(item.Id);
        }

        private void GenerateTestData()
        {
            // The seed is the current second (0 to 59). The Templates lambda runs once per built
            // object, so each of the six categories gets its own count of 1 to 19 templates, since
            // Next excludes its upper bound.
            Random rnd = new Random(DateTime.Now.Second);
            Entries = Builder<CategoryWithTemplates>.CreateListOfSize(6)
                                               .All()
                                               .With(x => x.Category = Builder<DocumentTemplateCategory>.CreateNew().Build().Name)
                                               .With(x => x.Templates = Builder<DocumentTemplate>.CreateListOfSize(rnd.Next(1, 20)).Build())
                                               .Build();

        }
    }
}
