/*
 * Chooses the history-entry template for an invoice status by checking the status interfaces in a
 * fixed order and returning the matching template property. The first matching interface wins if a
 * status implements several, and error statuses map to InvoiceInvalidTemplate.
 */
using System.Windows;
using System.Windows.Controls;

using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.AccountingModule.Tools
{
    public class InvoiceHistoryTemplateSelector : DataTemplateSelector
    {
        public DataTemplate InvoiceOpenTemplate { get; set; }

        public DataTemplate InvoiceRejectedTemplate { get; set; }

        public DataTemplate InvoiceInvalidTemplate { get; set; }

        public DataTemplate InvoiceSentTemplate { get; set; }

        public DataTemplate InvoicePaidTemplate { get; set; }

        public DataTemplate InvoiceDeletedTemplate { get; set; }

        public DataTemplate InvoiceRemindedTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var status = item as IInvoiceStatus;

            if (status is IInvoiceStatusOpen)
            {
                return this.InvoiceOpenTemplate;
            }
            else if (status is IInvoiceStatusRejected)
            {
                return this.InvoiceRejectedTemplate;
            }
            else if (status is IInvoiceStatusError)
            {
                return this.InvoiceInvalidTemplate;
            }
            else if (status is IInvoiceStatusSent)
            {
                return this.InvoiceSentTemplate;
            }
            else if (status is IInvoiceStatusPaid)
            {
                return this.InvoicePaidTemplate;
            }
            else if (status is IInvoiceStatusDeleted)
            {
                return this.InvoiceDeletedTemplate;
            }
            else if (status is IInvoiceStatusReminded)
            {
                return this.InvoiceRemindedTemplate;
            }

            // Null, non-status items and statuses implementing none of the seven interfaces get no
            // template from this selector.
            return null;
        }
    }
}
