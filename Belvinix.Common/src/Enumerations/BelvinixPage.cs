/*
 * Defines a closed set of named page identifiers as static instances of an Enumeration subclass.
 * Each instance pairs an integer value with a display name, both passed to the base constructor.
 * Callers pick a page by referencing one of the static fields, and the private constructor stops
 * code outside the class from creating new valued pages. Undefined carries a null value, and the
 * rest are numbered 0 to 27 in declaration order.
 */
using System;

namespace Belvinix.Common.Enumerations
{
    public class BelvinixPage : Enumeration
    {
        /// <summary>
        /// The public parameterless constructor sets nothing itself, so the value and display name
        /// stay as the base parameterless constructor leaves them.
        /// </summary>
        public BelvinixPage()
        {
        }

        /// <summary>
        /// This constructor is private, so the static fields below are the only instances whose
        /// value and display name are chosen in this class. Both arguments go straight to the base.
        /// </summary>
        private BelvinixPage(int? value, String displayName) : base(value, displayName)
        {
        }

        /// <summary>
        /// The null value marks the absence of a page. It is distinct from Home, whose value is 0.
        /// </summary>
        public static BelvinixPage Undefined = new BelvinixPage(null, "Undefined");
        public static BelvinixPage Home = new BelvinixPage(0, "Home");
        public static BelvinixPage Todos = new BelvinixPage(1, "Todos");
        public static BelvinixPage PatientOverview = new BelvinixPage(2, "PatientOverview");
        public static BelvinixPage NewPatient = new BelvinixPage(3, "ShowCardWindow");
        public static BelvinixPage EditPatient = new BelvinixPage(4, "EditPatient");
        public static BelvinixPage MedicalHistory = new BelvinixPage(5, "MedicalHistory");
        public static BelvinixPage RefractionValues = new BelvinixPage(6, "RefractionValues");
        public static BelvinixPage History = new BelvinixPage(7, "History");
        public static BelvinixPage Accounting = new BelvinixPage(8, "Accounting");
        public static BelvinixPage InvoiceOveriew = new BelvinixPage(9, "InvoiceOveriew");
        public static BelvinixPage Bookings = new BelvinixPage(10, "Bookings");
        public static BelvinixPage Agenda = new BelvinixPage(11, "Agenda");
        public static BelvinixPage WeekView = new BelvinixPage(12, "WeekView");
        public static BelvinixPage OperationAgenda = new BelvinixPage(13, "OperationAgenda");
        public static BelvinixPage AppointmentReminders = new BelvinixPage(14, "AppointmentReminders");
        public static BelvinixPage NewRecurringAppointment = new BelvinixPage(15, "NewRecurringAppointment");
        public static BelvinixPage SearchAppointment = new BelvinixPage(16, "SearchAppointment");
        public static BelvinixPage Reporting = new BelvinixPage(17, "Reporting");
        public static BelvinixPage InvoiceLists = new BelvinixPage(18, "InvoiceLists");
        public static BelvinixPage InvoiceListsOpen = new BelvinixPage(19, "InvoiceListsOpen");
        public static BelvinixPage InvoiceListsInvalid = new BelvinixPage(20, "InvoiceListsInvalid");
        public static BelvinixPage InvoiceListsSent = new BelvinixPage(21, "InvoiceListsSent");
        public static BelvinixPage InvoiceListsRejected = new BelvinixPage(22, "InvoiceListsRejected");
        public static BelvinixPage InvoiceListsReminded = new BelvinixPage(23, "InvoiceListsReminded");
        public static BelvinixPage InvoiceListsPaid = new BelvinixPage(24, "InvoiceListsPaid");
        public static BelvinixPage Statistics = new BelvinixPage(25, "Statistics");
        public static BelvinixPage DrugStatistics = new BelvinixPage(26, "DrugStatistics");
        public static BelvinixPage Settings = new BelvinixPage(27, "Settings");

    }
}
