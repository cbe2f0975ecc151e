/*
 * Event data naming a staff member and a day, both fixed at construction because their setters are
 * private.
 */
using System;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Libs.Controls.AgendaControl.DataStructures
{
    public class NavigateToDayEventArgs : EventArgs
    {
        public IStaff StaffMember { get; private set; }

        public DateTime Day { get; private set; }

        public NavigateToDayEventArgs( IStaff staff, DateTime day )
        {
            StaffMember = staff;
            Day = day;
        }
    }
}
