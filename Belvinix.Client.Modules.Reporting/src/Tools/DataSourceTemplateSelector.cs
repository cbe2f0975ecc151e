/*
 * Picks a WPF data template for a DataSourcePresenter by comparing its Type, cast to a nullable
 * int, against each DocumentDataType value in turn. The first match returns the template property
 * for that type. Those properties are assigned from outside the class. Items that are not
 * presenters, and types that match none of the eleven values, fall back to the base selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Belvinix.Common.Enumerations;

namespace Belvinix.Client.Modules.Reporting.Tools
{
    public class DataSourceTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template property is returned as it is for its data type, so a property left unset
        /// yields null for that type rather than the base selector's result.
        /// </summary>
        public DataTemplate PatientTemplate { get; set; }
        public DataTemplate ContactTemplate { get; set; }
        public DataTemplate ConsultationTemplate { get; set; }
        public DataTemplate AppointmentTemplate { get; set; }
        public DataTemplate InvoiceTemplate { get; set; }
        public DataTemplate StaffMemberTemplate { get; set; }
        public DataTemplate OphtGlassesTemplate { get; set; }
        public DataTemplate OphtSubjectiveTemplate { get; set; }
        public DataTemplate OphtObjectiveTemplate { get; set; }
        public DataTemplate OphtKeratometryTemplate { get; set; }
        public DataTemplate InsuranceTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var presenter = item as DataSourcePresenter;

            if (presenter != null)
            {
                // The cast lets Type be compared with the integer Value of each DocumentDataType
                // entry; a null type equals none of them and falls through to the base call.
                int? type = (int?)presenter.Type;

                if (type == DocumentDataType.Patient.Value)
                    return PatientTemplate;
                if (type == DocumentDataType.Contact.Value)
                    return ContactTemplate;
                if (type == DocumentDataType.Consultation.Value)
                    return ConsultationTemplate;
                if (type == DocumentDataType.Appointment.Value)
                    return AppointmentTemplate;
                if (type == DocumentDataType.Invoice.Value)
                    return InvoiceTemplate;
                if (type == DocumentDataType.StaffMember.Value)
                    return StaffMemberTemplate;
                if (type == DocumentDataType.OphtGlasses.Value)
                    return OphtGlassesTemplate;
                if (type == DocumentDataType.OphtSubjectiveRefraction.Value)
                    return OphtSubjectiveTemplate;
                if (type == DocumentDataType.OphtObjectiveRefraction.Value)
                    return OphtObjectiveTemplate;
                if (type == DocumentDataType.OphtKeratometry.Value)
                    return OphtKeratometryTemplate;
                if (type == DocumentDataType.Insurance.Value)
                    return InsuranceTemplate;
            }

            // Reached only for non-presenter items or presenter types outside the eleven checked
            // values.
            return base.SelectTemplate(item, container);
        }
    }
}
