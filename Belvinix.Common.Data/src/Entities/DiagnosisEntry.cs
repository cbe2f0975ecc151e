/*
 * Links one diagnosis to one invoice, and holds each side both as an object reference and as an
 * integer key. Every setter returns early when the new value equals the stored one. Otherwise it
 * stores the value, sets IsChanged and calls OnPropertyChanged, so assigning an unchanged value
 * raises nothing. A reference and its key are independent: setting Diagnosis leaves DiagnosisId as
 * it was, and the reverse. The interface-typed Diagnosis and Invoice properties route through the
 * class-typed ones, so callers holding only IDiagnosisEntry reach the same fields.
 */
using System.ComponentModel;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// Diagnosesystemeintrag-Entity
    /// </summary>
    public class DiagnosisEntry : Entity, IDiagnosisEntry, INotifyPropertyChanged
    {
        private int id;
        private Diagnosis diagnosis;
        private int diagnosisId;
        private Invoice invoice;
        private int invoiceId;

        /// <summary>
        /// Id
        /// </summary>
        public override int Id
        {
            get { return id; }
            set
            {
                if (id == value)
                    return;
                id = value;
                IsChanged = true;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Diagnose
        /// </summary>
        public Diagnosis Diagnosis
        {
            get { return diagnosis; }
            set
            {
                if (diagnosis == value)
                    return;
                diagnosis = value;
                IsChanged = true;
                // Raises the explicit interface member's full name before the plain name, so
                // bindings against either view of the property are notified.
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDiagnosisEntry.Diagnosis");
                OnPropertyChanged("Diagnosis");
            }
        }

        /// <summary>
        /// Diagnose-FK
        /// </summary>
        public int DiagnosisId
        {
            get { return diagnosisId; }
            set
            {
                if (diagnosisId == value)
                    return;
                diagnosisId = value;
                IsChanged = true;
                OnPropertyChanged("DiagnosisId");
            }
        }

        /// <summary>
        /// Rechnung
        /// </summary>
        public Invoice Invoice
        {
            get { return invoice; }
            set
            {
                if (invoice == value)
                    return;
                invoice = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDiagnosisEntry.Invoice");
                OnPropertyChanged("Invoice");
            }
        }

        /// <summary>
        /// Rechnungs-FK
        /// </summary>
        public int InvoiceId
        {
            get { return invoiceId; }
            set
            {
                if (invoiceId == value)
                    return;
                invoiceId = value;
                IsChanged = true;
                OnPropertyChanged("InvoiceId");
            }
        }

        IInvoice IDiagnosisEntry.Invoice
        {
            get { return Invoice; }
            set
            {
                if (Invoice == value)
                    return;
                // The as-cast turns any IInvoice that is not an Invoice into null, so such a value
                // clears the reference instead of throwing. The assignment goes through the
                // Invoice setter, which already flags the change and raises both names.
                Invoice = value as Invoice;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDiagnosisEntry.Invoice");
            }
        }

        IDiagnosis IDiagnosisEntry.Diagnosis
        {
            get { return Diagnosis; }
            set
            {
                if (Diagnosis == value)
                    return;
                // This uses the same as-cast as the Invoice view, so an IDiagnosis that is not a
                // Diagnosis is stored as null.
                Diagnosis = value as Diagnosis;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IDiagnosisEntry.Diagnosis");
            }
        }
    }
}
