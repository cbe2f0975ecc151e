/*
 * Names the UI regions that views are placed into, as plain strings shared by every user of a
 * region.
 */
namespace Belvinix.Common.Tools
{
    public static class RegionNames
    {
        #region Fields

        /// <summary>
        /// These fields are static but not readonly, unlike the other name classes, so an
        /// assignment anywhere changes the name that every later reader gets.
        /// </summary>
        public static string Main = "MainRegion";
        public static string Header = "Header";
        /// <summary>
        /// The field name is plural, but its value is the singular Header_Appointment; code
        /// matching on the string must use this value.
        /// </summary>
        public static string Header_Appointments = "Header_Appointment";
        public static string Header_CardNotification = "Header_CardNotification";
        public static string Header_DataNotification = "Header_DataNotification";
        public static string Header_Classifications = "Header_Classifications";
        public static string Login = "Login";
        public static string Footer = "Footer";
        public static string ConsultationSearch = "ConsultationSearch";
        public static string Navigation = "Navigation";
        public static string Home_TopLeft = "Home_TopLeft";
        public static string Home_TopMiddle = "Home_TopMiddle";
        public static string Home_BottomLeft = "Home_BottomLeft";
        public static string Home_BottomMiddle = "Home_BottomMiddle";
        public static string Home_Right = "Home_Right";
        public static string Settings = "Settings";
        /// <summary>
        /// Settings sub-regions use a dotted Settings.Area form, while the header and home regions
        /// use underscores.
        /// </summary>
        public static string Settings_Common = "Settings.Common";
        public static string Settings_Agenda = "Settings.Agenda";
        public static string Settings_Accounting = "Settings.Accounting";
        public static string Settings_Consultation = "Settings.Consultation";
        public static string Settings_Reporting = "Settings.Reporting";

        #endregion
    }
}
