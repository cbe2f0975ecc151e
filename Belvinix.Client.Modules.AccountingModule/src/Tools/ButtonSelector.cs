/*
 * Picks a DataTemplate for an invoice status by testing the status interfaces in a fixed order
 * (Open, Sent, Error, Rejected, Paid, Reminded) and returning the template held by the matching
 * property. The first interface that matches wins if a status implements several. Any status
 * implementing none of the six gets null.
 */
using Belvinix.Common.Interfaces.Entities;
using System.Windows;
using System.Windows.Controls;

namespace Belvinix.Client.Modules.AccountingModule.Tools
{
    public class ButtonSelector : DataTemplateSelector
    {
        public DataTemplate Open { get; set; }

        public DataTemplate Error { get; set; }

        public DataTemplate Rejected { get; set; }

        public DataTemplate Paid { get; set; }

        public DataTemplate Sent { get; set; }

        public DataTemplate Reminded { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // as yields null for a non-status item, and every is test below is false for null, so
            // such items fall through to the final return.
            var status = item as IInvoiceStatus;

            if (status is IInvoiceStatusOpen)
            {
                return this.Open;
            }
            else if (status is IInvoiceStatusSent)
            {
                return this.Sent;
            }
            else if (status is IInvoiceStatusError)
            {
                return this.Error;
            }
            else if (status is IInvoiceStatusRejected)
            {
                return this.Rejected;
            }
            else if (status is IInvoiceStatusPaid)
            {
                return this.Paid;
            }
            else if (status is IInvoiceStatusReminded)
            {
                return this.Reminded;
            }

            return null;
        }
    }
}
