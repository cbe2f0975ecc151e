/*
 * View model for a week agenda across several staff members. LoadData fills StaffMembers with
 * active staff who have an agenda, restores each member's IsSelected from the cached selection,
 * then sets SelectedDate to today. DateTrigger, which the attribute on SelectedDate names, reloads
 * the week's entries. The check and uncheck commands flip a member's flag, reload, and write the
 * selected ids back to the cache. A version counter drops results from a reload that a newer one
 * has superseded.
 */
namespace Belvinix.Client.Modules.AgendaModule.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    using GalaSoft.MvvmLight.Command;

    using Belvinix.Client.Libs.Controls.AgendaControl;
    using Belvinix.Client.Libs.Controls.AgendaControl.DataStructures;
    using Belvinix.Common.Data.Entities;
    using Belvinix.Common.Extensions;
    using Belvinix.Common.Interfaces.Entities;
    using Belvinix.Common.Interfaces.Repositories;
    using Belvinix.Common.ViewModel;

    using TestData.Builders;

    public class WeekViewVM : ViewModelBase
    {
        private IEnumerable<BelvinixWeekEntry> entries;

        private DateTime selectedDate;

        private IEnumerable<DateTime> selectedDates;

        private IEnumerable<IStaff> staffMembers;

        private readonly IAgendaRepository _agendaRepository;

        private readonly ICacheRepository _cacheRepository;

        private RelayCommand<IStaff> checkedCommand;

        private RelayCommand<IStaff> uncheckedCommand;

        private RelayCommand<NavigateToDayEventArgs> navigateCommand;

        /// <summary>
        /// Incremented at the start of each reload. A reload whose captured value no longer matches
        /// when its query returns discards its result, so only the latest reload sets Entries.
        /// </summary>
        private int reloadVersion;

        public IEnumerable<BelvinixWeekEntry> Entries
        {
            get
            {
                return this.entries;
            }
            set
            {
                // For lists and queries this is a reference comparison, so any newly assigned
                // collection raises the change even if its content is the same.
                if (Equals(this.entries, value))
                {
                    return;
                }

                this.entries = value;
                this.OnPropertyChanged("Entries");
            }
        }

        [TriggerMethod("DateTrigger")]
        public DateTime SelectedDate
        {
            get
            {
                return this.selectedDate;
            }
            set
            {
                if (Equals(this.selectedDate, value))
                {
                    return;
                }

                this.selectedDate = value;
                this.OnPropertyChanged("SelectedDate");
            }
        }

        public IEnumerable<DateTime> SelectedDates
        {
            get
            {
                return this.selectedDates;
            }
            set
            {
                if (Equals(this.selectedDates, value))
                {
                    return;
                }

                this.selectedDates = value;
                this.OnPropertyChanged("SelectedDates");
            }
        }

        public IEnumerable<IStaff> StaffMembers
        {
            get
            {
                return this.staffMembers;
            }
            set
            {
                if (Equals(this.staffMembers, value))
                {
                    return;
                }

                this.staffMembers = value;
                this.OnPropertyChanged("StaffMembers");
            }
        }

        public RelayCommand<IStaff> CheckedCommand
        {
            get
            {
                return this.checkedCommand;
            }
            set
            {
                if (Equals(this.checkedCommand, value))
                {
                    return;
                }

                this.checkedCommand = value;
                this.OnPropertyChanged("CheckedCommand");
            }
        }

        public RelayCommand<IStaff> UncheckedCommand
        {
            get
            {
                return this.uncheckedCommand;
            }
            set
            {
                if (Equals(this.uncheckedCommand, value))
                {
                    return;
                }

                this.uncheckedCommand = value;
                this.OnPropertyChanged("UncheckedCommand");
            }
        }

        public RelayCommand<NavigateToDayEventArgs> NavigateCommand
        {
            get
            {
                return this.navigateCommand;
            }
            set
            {
                if (Equals(this.navigateCommand, value))
                {
                    return;
                }

                this.navigateCommand = value;
                this.OnPropertyChanged("NavigateCommand");
            }
        }

        /// <summary>
        /// Run-time constructor. It keeps both repositories and binds the commands to Check,
        /// Uncheck and Navigate through the setters; no data is loaded until LoadData.
        /// </summary>
        public WeekViewVM(ICacheRepository cacheRepository, IAgendaRepository agendaRepository)
        {
            this._cacheRepository = cacheRepository;
            this._agendaRepository = agendaRepository;

            this.CheckedCommand = new RelayCommand<IStaff>((Action<IStaff>)this.Check);
            this.UncheckedCommand = new RelayCommand<IStaff>((Action<IStaff>)this.Uncheck);
            this.NavigateCommand = new RelayCommand<NavigateToDayEventArgs>((Action<NavigateToDayEventArgs>)this.Navigate);
        }

        /// <summary>
        /// Design-time constructor. Repositories and commands stay null, and only in design mode
        /// does it fill sample data.
        /// </summary>
        public WeekViewVM()
        {
            if (base.IsInDesignMode)
            {
                this.GenerateTestData();
            }
        }

        /// <summary>
        /// Runs synchronously and returns a completed task. The staff query is materialized once,
        /// so SelectStaffMembers and later reloads work on the same fixed list.
        /// </summary>
        public override Task LoadData()
        {
            this.StaffMembers = (from s in
                    this._cacheRepository.AllUsers.OfType<IStaff>()
                where s.IsInactive == false && s.HasAgenda
                select s).ToList();
            this.SelectStaffMembers();
            // Set after the selection is restored, so a reload driven by this date sees the
            // restored flags. If SelectedDate already equals today, the setter returns without
            // raising a change.
            this.SelectedDate = DateTime.Today;

            return Task.CompletedTask;
        }

        protected void DateTrigger()
        {
            this.OnSelectedDateChanged(this.SelectedDate);
        }
        
        /// <summary>
        /// Sets each member's flag from the cached id list and clears it when absent, overwriting
        /// any earlier value on the shared cached objects; StaffMembers must already be set.
        /// </summary>
        private void SelectStaffMembers()
        {
            foreach (var s in this.StaffMembers)
            {
                s.IsSelected = this._cacheRepository.AgendaStaffMemberSelection.Contains(s.Id);
            }
        }
        
        private async void OnSelectedDateChanged(DateTime date)
        {
            // The staff ids are captured before the await, so a check change made while the query
            // runs starts its own reload instead of altering this one.
            var version = ++this.reloadVersion;
            var monday = date.StartOfWeek(DayOfWeek.Monday);
            var staffIds =
                (from s in this.StaffMembers where s.IsSelected select s.Id)
                    .ToArray();
            var appointments = (await this._agendaRepository.GetAppointmentsForWeek(monday, staffIds)).ToList();
            // A newer reload began during the await; returning here keeps an older, slower result
            // from overwriting newer entries.
            if (version != this.reloadVersion)
            {
                return;
            }
            // Adds one zero-length planning appointment at 12:00 on the week-start date for each
            // selected id. Staff stays null when the member is not a Staff instance.
            appointments.AddRange(staffIds.Select(
                id =>
                {
                    var appointment = new PlanningAppointment();
                    appointment.Staff = this.StaffMembers.FirstOrDefault(u => u.Id == id) as Staff;
                    appointment.StartTime = TimeSpan.Parse("12:00");
                    appointment.EndTime = TimeSpan.Parse("12:00");
                    appointment.Date = monday;
                    appointment.Color = 4;
                    return appointment;
                }));
            // Entries holds a deferred query over the list, so each enumeration builds new
            // BelvinixWeekEntry objects.
            this.Entries = appointments.Select(a => new BelvinixWeekEntry(a));
        }

        /// <summary>
        /// A null staff throws before anything changes. Otherwise the flag is cleared, a reload is
        /// started, and the ids still selected are saved to the cache.
        /// </summary>
        private void Uncheck(IStaff staff)
        {
            if (staff == null)
            {
                throw new ArgumentNullException("staff");
            }

            staff.IsSelected = false;
            // The reload reads the selected ids before its first await, so it already sees this
            // change even though the cache is written afterwards.
            this.OnSelectedDateChanged(this.SelectedDate);
            this._cacheRepository.AgendaStaffMemberSelection =
                (from s in this.StaffMembers where s.IsSelected select s.Id).ToArray();
        }

        /// <summary>
        /// Mirror of Uncheck: it sets the flag, reloads and saves the selection.
        /// </summary>
        private void Check(IStaff staff)
        {
            if (staff == null)
            {
                throw new ArgumentNullException("staff");
            }

            staff.IsSelected = true;
            this.OnSelectedDateChanged(this.SelectedDate);
            this._cacheRepository.AgendaStaffMemberSelection =
                (from s in this.StaffMembers where s.IsSelected select s.Id).ToArray();
        }

        private void Navigate(NavigateToDayEventArgs args)
        {
            NavigationService.ToAgenda(args.Day);
        }

        /// <summary>
        /// Design-time sample covering six days from the week start and three doctors. Each day has
        /// one 20 minute entry per step from 07:00 to 19:40, which is 39 steps. r.Next(3) yields 0,
        /// 1 or 2, and only 0 adds a second identical entry, so about one step in three is doubled.
        /// That gives 3 × 6 × 39 = 702 base entries.
        /// </summary>
        private void GenerateTestData()
        {
            var r = new Random();

            var entries = new List<BelvinixWeekEntry>();
            var start = DateTime.Today.StartOfWeek(DayOfWeek.Monday);
            var selectedDates = new[]
            {
                start,           // Monday
                start.AddDays(1),  // Tuesday
                start.AddDays(2),  // Wednesday
                start.AddDays(3),  // Thursday
                start.AddDays(4),  // Friday
                start.AddDays(5)   // Saturday
            };
            this.SelectedDates = selectedDates;
            var doctors = new DoctorBuilder().Get(3);
            foreach (var doctor in doctors)
            {
                foreach (var day in selectedDates)
                {
                    for (var time = TimeSpan.Parse("07:00");
                        time < TimeSpan.Parse("20:00");
                        time = time.Add(new TimeSpan(0, 20, 0)))
                    {
                        entries.Add(new BelvinixWeekEntry { Color = 0, Day = day, Start = time, End = time.Add(new TimeSpan(0, 20, 0)), Staff = doctor });

                        if (r.Next(3) >= 1)
                        {
                            continue;
                        }
                        entries.Add(new BelvinixWeekEntry { Color = 0, Day = day, Start = time, End = time.Add(new TimeSpan(0, 20, 0)), Staff = doctor });
                    }
                }
            }
            this.Entries = entries;

            // Staff come from a second DoctorBuilder call plus three assistants; Union drops
            // duplicates by the types' own equality.
            var  doctors2 = new DoctorBuilder().Get(3);
            var assistants = new AssistantBuilder().Get(3);
            this.StaffMembers = doctors2.Cast<IStaff>().Union(assistants);
        }
    }
}
