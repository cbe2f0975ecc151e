namespace Belvinix.Client.Modules.AgendaModule.Tools
{
    using System.Windows;
    using System.Windows.Controls;
    using Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning;
    /// <summary>
    /// Picks the template for an OperationSlot: pause, then free patient, then patient; a slot with
    /// no operation or no patient shows as free.
    /// </summary>
    public class OperationTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the break template.
        /// </summary>
        public DataTemplate BreakTemplate { get; set; }

        /// <summary>
        /// Gets or sets the patient template.
        /// </summary>
        public DataTemplate PatientTemplate { get; set; }

        /// <summary>
        /// Gets or sets the free template.
        /// </summary>
        public DataTemplate FreeTemplate { get; set; }

        /// <summary>
        /// Gets or sets the free patient template.
        /// </summary>
        public DataTemplate FreePatientTemplate { get; set; }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        /// <param name="item">The data object for which to select the template.</param><param name="container">The data-bound object.</param>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var op = item as OperationSlot;
            if (op == null)
            {
                // Non-slot items get no template.
                return null;
            }

            var o = op.Operation;
            if (o != null)
            {
                // Pause wins over free patient and patient when several flags are set.
                if (o.IsPause)
                {
                    return this.BreakTemplate;
                }

                if (o.IsFreePatient)
                {
                    return this.FreePatientTemplate;
                }

                // An operation without a patient is displayed like an empty slot.
                return o.Patient == null ? this.FreeTemplate : this.PatientTemplate;
            }
            return this.FreeTemplate;
        }
    }
}
