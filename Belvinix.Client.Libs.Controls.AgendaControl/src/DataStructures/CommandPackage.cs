/*
 * Holds the commands and one callback that users of the agenda control can set, plus a CopyOnDrop
 * flag that notifies bindings when it is set. Each command and IsContainerOccupied is a plain
 * settable property with no default, so it stays null until assigned and must be checked before it
 * is executed or called. Most commands take an IAgendaAppointmentSummary, while a few are typed by
 * other parameter classes.
 */
using System.ComponentModel;
using GalaSoft.MvvmLight.Command;
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Client.Libs.Controls.AgendaControl.DataStructures
{
    public class CommandPackage : INotifyPropertyChanged
    {
        private bool _copyOnDrop;

        public bool CopyOnDrop
        {
            get => _copyOnDrop;
            // Raises PropertyChanged on every set, even when the new value equals the old one.
            set
            {
                _copyOnDrop = value;
                if (PropertyChanged != null)
                {
                    // The string must match the property name for bindings to refresh, so renaming
                    // CopyOnDrop means changing this literal too.
                    PropertyChanged(this, new PropertyChangedEventArgs("CopyOnDrop"));
                }
            }
        }
        
        public RelayCommand<IAgendaAppointmentSummary> EditAppointmentCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> EditRecurringAppointmentCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> NewPatientCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientInCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientOutCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientChangeCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientResetCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> PatientSelectCommand { get; set; }

        public RelayCommand<NewAppointmentArgs> NewAppointmentCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> NotifyTimeChangeCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> NotifyCommentChangeCommand { get; set; }

        public RelayCommand<IAgendaAppointmentSummary> RequestSaveCommand { get; set; }

        public RelayCommand<BelvinixAppointment> DepositAppointment { get; set; }

        public RelayCommand<BelvinixAppointment> WithdrawAppointment { get; set; }

        public RelayCommand<AppointmentData> UpdateAppointmentCommand { get; set; }

        public RelayCommand<IAgendaDaySummary> PrintAgenda { get; set; }

        //Functions
        public System.Func<bool> IsContainerOccupied { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
