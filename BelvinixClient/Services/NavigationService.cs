using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belvinix.Client.Modules.AgendaModule;
using Belvinix.Client.Modules.UserModule.ChildWindowService;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Enums;
using Belvinix.Common.Events;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Belvinix.Common.Ninject;
using Belvinix.Common.Tools;
using Common.Enums;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;

namespace Belvinix.Common.Services
{
    /// <summary>
    /// Shows each screen in the main region under its view name, with the parameters its view model
    /// reads. The repositories and dialog services are taken from the kernel when they are needed, so
    /// this service can be made before the first view model and before login.
    /// </summary>
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// The name the shell binds its settings view under.
        /// </summary>
        public const string Settings = "Settings";

        /// <summary>
        /// The settings views each settings region shows. The agenda settings have no view name:
        /// their view is registered with the region and found there by its type name.
        /// </summary>
        private static readonly Dictionary<string, string[]> SettingsViews = new Dictionary<string, string[]>
        {
            { RegionNames.Settings_Common, new[] { ViewNames.InsuranceSettings, ViewNames.UserAdmin } },
            { RegionNames.Settings_Agenda, new[] { "AgendaSettings", ViewNames.AgendaTextFavouriteSettings, ViewNames.AgendaOperationSchemaSettings } },
            { RegionNames.Settings_Accounting, new[] { ViewNames.AccountingBlockSettings, ViewNames.AccountingFavouriteSettings, ViewNames.AccountingServerSettings, ViewNames.AccountingServiceSettings, ViewNames.AccountingTpvSettings, ViewNames.AccountingUserSettings } },
            { RegionNames.Settings_Consultation, new[] { ViewNames.ConsultationAutoCompleteSettings, ViewNames.ConsultationDeviceSettings } },
            { RegionNames.Settings_Reporting, new[] { ViewNames.ReportingCategorySettings, ViewNames.ReportingTemplateSettings } }
        };

        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggingService _loggingService;

        public NavigationService(IRegionManager regionManager, IEventAggregator eventAggregator, ILoggingService loggingService)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _loggingService = loggingService;
        }

        /// <summary>
        /// The home panels reload when the home screen has been shown.
        /// </summary>
        public void ToHome()
        {
            Navigate(RegionNames.Main, ViewNames.Home, null, () => _eventAggregator.GetEvent<HomeScreenLoadedEvent>().Publish(null));
        }

        public void ToTodos()
        {
            Navigate(ViewNames.UserTodos);
        }

        /// <summary>
        /// The patient screen reads its own keys, "Mode" and "PatientId", and needs the id: without
        /// one the selected patient is edited.
        /// </summary>
        public void ToEditPatient(int? patientId = null)
        {
            Navigate(ViewNames.PatientDetail, new NavigationParameters
            {
                { "Mode", FormModeType.Edit },
                { "PatientId", patientId ?? BelvinixInject.Get<IPatientRepository>().SelectedPatientId }
            });
        }

        public void ToNewPatient(int? attachToAppointmentId = null)
        {
            Navigate(ViewNames.PatientDetail, new NavigationParameters { { "Mode", FormModeType.New }, { "AttachAppointmentId", attachToAppointmentId } });
        }

        public void ToAgenda(DateTime? date = null)
        {
            Navigate(ViewNames.Agenda, new NavigationParameters
            {
                { NavigationParameterNames.AgendaNavigationType, date.HasValue ? AgendaNavigationType.SpecificDate : AgendaNavigationType.LastDate },
                { NavigationParameterNames.AgendaMainDate, date }
            });
        }

        public void ToAgendaToday()
        {
            Navigate(ViewNames.Agenda, new NavigationParameters { { NavigationParameterNames.AgendaNavigationType, AgendaNavigationType.Today } });
        }

        public void ToAppointmentReminderOverview()
        {
            Navigate(ViewNames.AgendaAppointmentReminderOverview);
        }

        /// <summary>
        /// A new reminder is a dialog of the agenda module, not a screen.
        /// </summary>
        public void ToNewReminder()
        {
            BelvinixInject.Get<IAgendaChildWindowService>().OpenAppointmentReminderDetail(FormModeType.New, null);
        }

        public void ToAgendaWithAppointment(int id)
        {
            Navigate(ViewNames.Agenda, new NavigationParameters
            {
                { NavigationParameterNames.AgendaNavigationType, AgendaNavigationType.ToAppointment },
                { NavigationParameterNames.AgendaMainAppointmentId, id }
            });
        }

        public void ToAppointmentSearch()
        {
            Navigate(ViewNames.AgendaAppointmentSearch);
        }

        public void ToAgendaWeekView()
        {
            Navigate(ViewNames.AgendaWeekView);
        }

        public void ToOperationPlanning()
        {
            Navigate(ViewNames.AgendaOperationPlanning);
        }

        /// <summary>
        /// Once the settings screen is shown, each of its regions shows (and reloads) its settings
        /// views.
        /// </summary>
        public void ShowSettings()
        {
            Navigate(RegionNames.Main, Settings, null, () =>
            {
                foreach (var region in SettingsViews)
                    foreach (var viewName in region.Value)
                        Navigate(region.Key, viewName, null, null);
            });
        }

        public void ToInsuranceSettings()
        {
            Navigate(ViewNames.InsuranceSettings);
        }

        public void ToAgendaTextFavouriteSettings()
        {
            Navigate(ViewNames.AgendaTextFavouriteSettings);
        }

        public void ToEditRecurring(int? id = null)
        {
            Navigate(ViewNames.AgendaRecurringAppointmentDetail, new NavigationParameters
            {
                { NavigationParameterNames.Mode, id.HasValue ? FormModeType.Edit : FormModeType.New },
                { NavigationParameterNames.Id, id }
            });
        }

        /// <summary>
        /// The consultation takes its patient from the repository, so a given patient is selected
        /// (and announced) first.
        /// </summary>
        public void ToConsultationMain(int? patientId = null)
        {
            if (patientId.HasValue)
            {
                var patientRepository = BelvinixInject.Get<IPatientRepository>();
                patientRepository.SelectedPatientId = patientId.Value;
                patientRepository.SelectedPatientChanged();
            }
            Navigate(ViewNames.ConsultationOphtMain);
        }

        public void ToFullHistory()
        {
            Navigate(ViewNames.ConsultationFullHistory);
        }

        public void ToRefractionHistory()
        {
            Navigate(ViewNames.ConsultationRefractionHistory);
        }

        public void ToInvoiceOverview()
        {
            Navigate(ViewNames.AccountingInvoiceOverview);
        }

        public void ToBookings()
        {
            Navigate(ViewNames.AccountingBookings);
        }

        public void ToDrugStatistic()
        {
            Navigate(ViewNames.AccountingDrugStatistic);
        }

        public void ToStatistic()
        {
            Navigate(ViewNames.AccountingStatistic);
        }

        /// <summary>
        /// Without an id the invoice editor opens the selected patient's current invoice.
        /// </summary>
        public void ToEditInvoice(int? id = null)
        {
            Navigate(ViewNames.AccountingMain, new NavigationParameters
            {
                { NavigationParameterNames.AccountingMainAction, id.HasValue ? AccountingMainAction.OpenInvoiceForEditing : AccountingMainAction.OpenCurrentInvoice },
                { NavigationParameterNames.Id, id }
            });
        }

        public void ToOpenInvoices()
        {
            Navigate(ViewNames.AccountingOpenInvoices);
        }

        public void ToInvalidInvoices()
        {
            Navigate(ViewNames.AccountingInvalidInvoices);
        }

        public void ToSentInvoices()
        {
            Navigate(ViewNames.AccountingSentInvoices);
        }

        public void ToRejectedInvoices()
        {
            Navigate(ViewNames.AccountingRejectedInvoices);
        }

        public void ToRemindedInvoices()
        {
            Navigate(ViewNames.AccountingRemindedInvoices);
        }

        public void ToPaidInvoices()
        {
            Navigate(ViewNames.AccountingPaidInvoices);
        }

        /// <summary>
        /// A new todo is a dialog, not a screen.
        /// </summary>
        public Task ToNewTodo()
        {
            return BelvinixInject.Get<IUserChildWindowService>().NewTodo();
        }

        public void ToCreateReport(int id)
        {
            Navigate(ViewNames.ReportingCreateReport, new NavigationParameters { { NavigationParameterNames.Id, id } });
        }

        public void ToPickReport()
        {
            Navigate(ViewNames.ReportingPickReport);
        }

        private void Navigate(string viewName, NavigationParameters parameters = null)
        {
            Navigate(RegionNames.Main, viewName, parameters, null);
        }

        /// <summary>
        /// A failed navigation (a view that is not bound, or fails to load) is logged; the screen
        /// stays as it was.
        /// </summary>
        private void Navigate(string regionName, string viewName, NavigationParameters parameters, Action navigated)
        {
            _regionManager.RequestNavigate(regionName, viewName, result =>
            {
                if (result.Error != null)
                    _loggingService.Log(new InvalidOperationException("Navigation to " + viewName + " in " + regionName + " failed.", result.Error), LogLevel.Warning);
                else if (result.Result == true)
                    navigated?.Invoke();
            }, parameters);
        }
    }
}
