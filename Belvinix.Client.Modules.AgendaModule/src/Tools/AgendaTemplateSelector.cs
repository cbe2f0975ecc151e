/*
 * Picks the WPF data template for an agenda item by the entity interface it implements. Only items
 * that are IDateable are checked, in this order: patient appointment, then planning appointment,
 * then reminder. An item implementing more than one of these gets the first match. Everything
 * else, including null, falls back to the base selector.
 */
namespace Belvinix.Client.Modules.AgendaModule.Tools
{
    using System.Windows;
    using System.Windows.Controls;

    using Belvinix.Common.Interfaces.Entities;

    public class AgendaTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PatientAppointmentTemplate { get; set; }
        public DataTemplate PlanningAppointmentTemplate { get; set; }
        public DataTemplate ReminderTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IDateable)
            {
                if (item is IPatientAppointment)
                {
                    return this.PatientAppointmentTemplate;
                }

                if (item is IPlanningAppointment)
                {
                    return this.PlanningAppointmentTemplate;
                }

                if (item is IAppointmentReminder)
                {
                    return this.ReminderTemplate;
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
