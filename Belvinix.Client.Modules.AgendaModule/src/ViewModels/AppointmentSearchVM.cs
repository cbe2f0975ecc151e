/*
 * Lets the user pick an active staff member and a date range, search that person's appointments by
 * a text pattern, and jump to a found appointment in the agenda. LoadData fills the staff list
 * from the cached users and sets the range from today to one year ahead. It makes no repository
 * call, so it completes at once. Search passes Pattern, SelectedStaff, FromDate and ToDate to the
 * repository as they stand, stores the result as a list, and tells the user when nothing was
 * found. GotoCommand hands only the appointment's Id to the navigation service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.ViewModel;
using Ninject;

namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    /// <summary>
    /// Searches a staff member's appointments in a date range by a text pattern and opens the
    /// agenda at a found appointment.
    /// </summary>
    public class AppointmentSearchVM : ViewModelBase
    {
        private string _pattern;
        private IEnumerable<IStaff> _staffMembers;
        private IStaff _selectedStaff;
        private DateTime _fromDate;
        private DateTime _toDate;
        private IEnumerable<IAppointment> _appointments;

        private readonly IAgendaRepository _agendaRepository;
        private readonly ICacheRepository _cacheRepository;

        public string Pattern
        {
            get { return _pattern; }
            set
            {
                if (_pattern == value)
                    return;
                _pattern = value;
                OnPropertyChanged("Pattern");
            }
        }

        public IEnumerable<IStaff> StaffMembers
        {
            get { return _staffMembers; }
            set
            {
                if (_staffMembers == value)
                    return;
                _staffMembers = value;
                OnPropertyChanged("StaffMembers");
            }
        }

        public IStaff SelectedStaff
        {
            get { return _selectedStaff; }
            set
            {
                if (_selectedStaff == value)
                    return;
                _selectedStaff = value;
                OnPropertyChanged("SelectedStaff");
            }
        }

        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                if (_fromDate == value)
                    return;
                _fromDate = value;
                OnPropertyChanged("FromDate");
            }
        }

        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                if (_toDate == value)
                    return;
                _toDate = value;
                OnPropertyChanged("ToDate");
            }
        }

        public IEnumerable<IAppointment> Appointments
        {
            get { return _appointments; }
            set
            {
                if (_appointments == value)
                    return;
                _appointments = value;
                OnPropertyChanged("Appointments");
            }
        }

        public RelayCommand SearchCommand { get; private set; }

        public RelayCommand<IAppointment> GotoCommand { get; private set; }

        [Inject]
        public AppointmentSearchVM(IAgendaRepository agendaRepository, ICacheRepository cacheRepository)
        {
            _agendaRepository = agendaRepository;
            _cacheRepository = cacheRepository;

            SearchCommand = new RelayCommand(Search);
            // Needs a non-null appointment, since it reads the Id.
            GotoCommand = new RelayCommand<IAppointment>(a => NavigationService.ToAgendaWithAppointment(a.Id));
        }

        /// <summary>
        /// Lists the active staff and searches from today one year ahead.
        /// </summary>
        public override Task LoadData()
        {
            // Keeps only users that are IStaff and not inactive, sorted by Token; ToList builds a
            // new list on each load, so the setter's reference check always sees a change and
            // notifies.
            StaffMembers = _cacheRepository.AllUsers.OfType<IStaff>().Where(s => !s.IsInactive).OrderBy(s => s.Token).ToList();
            FromDate = DateTime.Today;
            // AddYears keeps the month and day, except that 29 February becomes 28 February when
            // the next year is not a leap year.
            ToDate = DateTime.Today.AddYears(1);
            // Nothing here is awaited, so an already completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// async void so it can be the command's action directly; the try covers the search and the
        /// empty-result message alike.
        /// </summary>
        private async void Search()
        {
            try
            {
                IsBusy = true;
                // ToList copies the result into a list, so the Any check below and the bound view
                // read the same fixed items.
                Appointments = (await _agendaRepository.SearchAppointment(Pattern, SelectedStaff, FromDate, ToDate)).ToList();
                // An empty result still replaces the previous Appointments, so old hits are gone
                // before the not-found message shows.
                if (!Appointments.Any())
                    ChildWindowService.ShowMessageWindow(Strings.AppointmentNotFound, Strings.AppointmentNotFoundMessage);
            }
            catch (Exception ex)
            {
                ChildWindowService.ShowLoadingErrorWindow(ex);
            }
            finally
            {
                // Clears the busy flag after a result, an empty result or an error alike.
                IsBusy = false;
            }
        }
    }
}
