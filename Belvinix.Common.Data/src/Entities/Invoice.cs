/*
 * Holds one invoice's data and tracks edits to it: each setter skips a value equal to the stored
 * one, otherwise stores it, sets IsChanged and calls OnPropertyChanged. The derived read-only
 * values End, BillingModeType, BillingLawType, State and CurrentState have no setters of their
 * own. The setters of the values they read therefore raise their names as well. The status history
 * lives in States, and the current status is the one with the highest Id. Explicit IInvoice
 * members expose the references and collections through interface types, and their fully qualified
 * names are raised alongside the plain ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// Abrechnung-Entity
    /// </summary>
    public class Invoice : Entity, IInvoiceCh, INotifyPropertyChanged
    {
        #region Fields

        private int id;
        private DateTime created;
        private int length;
        private string remarksInternal;
        private string remarksExternal;
        private int? billingMode;
        private int? billingLaw;
        private int? treatmentReasonType;
        private string caseNumber;
        private decimal price;
        private Patient patient;
        private int patientId;
        private Doctor biller;
        private int billerId;
        private ICollection<DiagnosisEntry> diagnosisEntries;
        private ICollection<InvoiceStatus> states;
        private ICollection<InvoicePosition> invoicePositions;

        #endregion

        #region Properties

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
        /// Erstell-Datum und -Zeit
        /// </summary>
        public DateTime Created
        {
            get { return created; }
            set
            {
                // DateTime.Equals compares ticks only, so a value that differs just in Kind counts
                // as unchanged and is not stored.
                if (DateTime.Equals(created, value))
                    return;
                created = value;
                IsChanged = true;
                // End is computed from Created, so its name is raised here as well as in the
                // Length setter.
                OnPropertyChanged("End");
                OnPropertyChanged("Created");
            }
        }

        /// <summary>
        /// Dauer in Tagen
        /// </summary>
        [Range(0, 10000)]
        public int Length
        {
            get { return length; }
            set
            {
                if (length == value)
                    return;
                length = value;
                IsChanged = true;
                // Example: Created at noon with Length 3 gives an End at noon three days later,
                // and raising Length to 4 moves End by one day. End throws
                // ArgumentOutOfRangeException if Created plus Length passes DateTime.MaxValue.
                OnPropertyChanged("End");
                OnPropertyChanged("Length");
            }
        }

        /// <summary>
        /// Ende
        /// </summary>
        public DateTime End => Created.AddDays(Length);

        /// <summary>
        /// Interne Anmerkungen
        /// </summary>
        [StringLength(5000)]
        public string RemarksInternal
        {
            get { return remarksInternal; }
            set
            {
                // Ordinal comparison is case-sensitive and treats null and the empty string as
                // different. Changing null to empty, or changing only the letter case, therefore
                // counts as a change.
                if (string.Equals(remarksInternal, value, StringComparison.Ordinal))
                    return;
                remarksInternal = value;
                IsChanged = true;
                OnPropertyChanged("RemarksInternal");
            }
        }

        /// <summary>
        /// Externe Anmerkungen
        /// </summary>
        [StringLength(5000)]
        public string RemarksExternal
        {
            get { return remarksExternal; }
            set
            {
                if (string.Equals(remarksExternal, value, StringComparison.Ordinal))
                    return;
                remarksExternal = value;
                IsChanged = true;
                OnPropertyChanged("RemarksExternal");
            }
        }

        /// <summary>
        /// Abrechnungsart
        /// </summary>
        public int? BillingMode
        {
            get { return billingMode; }
            set
            {
                // With two arguments, int.Equals is object.Equals on the boxed nullables. Null
                // equals null, null differs from any number, and equal numbers match, so clearing
                // a set value counts as a change.
                if (int.Equals(billingMode, value))
                    return;
                billingMode = value;
                IsChanged = true;
                // BillingModeType is looked up from BillingMode on every read, so its name is
                // raised whenever BillingMode changes.
                OnPropertyChanged("BillingModeType");
                OnPropertyChanged("BillingMode");
            }
        }

        /// <summary>
        /// Abrechnungstyp nach Abrechnungsart
        /// </summary>
        public BillingModeType BillingModeType => Enumeration.FromValue<BillingModeType>(BillingMode);

        /// <summary>
        /// Rechtsgebiet
        /// </summary>
        public int? BillingLaw
        {
            get { return billingLaw; }
            set
            {
                if (int.Equals(billingLaw, value))
                    return;
                billingLaw = value;
                IsChanged = true;
                // BillingLawType reads BillingLaw on every access, hence this extra notification.
                OnPropertyChanged("BillingLawType");
                OnPropertyChanged("BillingLaw");
            }
        }

        /// <summary>
        /// Behandlungstyp
        /// </summary>
        public int? TreatmentReasonType
        {
            get { return treatmentReasonType; }
            set
            {
                if (int.Equals(treatmentReasonType, value))
                    return;
                treatmentReasonType = value;
                IsChanged = true;
                OnPropertyChanged("TreatmentReasonType");
            }
        }

        /// <summary>
        /// Abrechnungstyp nach Rechtsgebiet
        /// </summary>
        public BillingLawType BillingLawType => Enumeration.FromValue<BillingLawType>(BillingLaw);

        /// <summary>
        /// Fall-Aktenzeichen
        /// </summary>
        [StringLength(50)]
        public string CaseNumber
        {
            get { return caseNumber; }
            set
            {
                if (string.Equals(caseNumber, value, StringComparison.Ordinal))
                    return;
                caseNumber = value;
                IsChanged = true;
                OnPropertyChanged("CaseNumber");
            }
        }
        
        /// <summary>
        /// Preis der Rechnung
        /// </summary>
        public decimal Price
        {
            get { return price; }
            set
            {
                // Decimal equality is numeric and ignores scale. After 1.0 is stored, assigning
                // 1.00 is treated as no change and the stored value keeps its scale.
                if (decimal.Equals(price, value))
                    return;
                price = value;
                IsChanged = true;
                OnPropertyChanged("Price");
            }
        }

        /// <summary>
        /// Karteikarte
        /// </summary>
        public Patient Patient
        {
            get { return patient; }
            set
            {
                if (patient == value)
                    return;
                patient = value;
                IsChanged = true;
                // The qualified IInvoice.Patient name is raised for listeners bound to the
                // interface view of this reference. PatientId is left untouched.
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoice.Patient");
                OnPropertyChanged("Patient");
            }
        }

        /// <summary>
        /// Karteikarten-FK
        /// </summary>
        public int PatientId
        {
            get { return patientId; }
            set
            {
                if (patientId == value)
                    return;
                patientId = value;
                IsChanged = true;
                OnPropertyChanged("PatientId");
            }
        }

        /// <summary>
        /// Rechnungssteller
        /// </summary>
        public Doctor Biller
        {
            get { return biller; }
            set
            {
                if (biller == value)
                    return;
                biller = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoice.Biller");
                OnPropertyChanged("Biller");
            }
        }

        /// <summary>
        /// The interface view of Biller is read-only here, so changes go through the class-typed
        /// Biller.
        /// </summary>
        IDoctor IInvoice.Biller => Biller;

        /// <summary>
        /// Rechnungssteller-Fremdschlüssel
        /// </summary>
        public int BillerId
        {
            get { return billerId; }
            set
            {
                if (billerId == value)
                    return;
                billerId = value;
                IsChanged = true;
                OnPropertyChanged("BillerId");
            }
        }

        /// <summary>
        /// Rechnungsstatus (aus dem aktuellsten Status)
        /// </summary>
        [JsonIgnore]
        public InvoiceStatusType State
        {
            get
            {
                // A null or empty history yields Undefined rather than letting First throw.
                if (States == null || !States.Any())
                    return InvoiceStatusType.Undefined;
                // The status with the largest Id wins: with Ids 3, 7 and 5, the type of status 7
                // is returned. A status whose Id is still 0 sorts below every positive Id. Among
                // equal Ids the first one enumerated is chosen, since OrderByDescending is stable.
                return States.OrderByDescending((s) => s.Id).First().Type;
            }
        }


        /// <summary>
        /// Aktueller Rechnungsstatus
        /// </summary>
        [JsonIgnore]
        public IInvoiceStatus CurrentState
        {
            get
            {
                // A missing or empty history returns null here, where State returns Undefined.
                // Otherwise the status picked is the same one State reads.
                if (States == null || !States.Any())
                    return null;
                return States.OrderByDescending((s) => s.Id).First();
            }
        }

        /// <summary>
        /// Diagnosesystemeinträge
        /// </summary>
        public ICollection<DiagnosisEntry> DiagnosisEntries
        {
            get { return diagnosisEntries; }
            set
            {
                if (diagnosisEntries == value)
                    return;
                diagnosisEntries = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoice.DiagnosisEntries");
                OnPropertyChanged("DiagnosisEntries");
            }
        }

        /// <summary>
        /// Rechnungsstati
        /// </summary>
        public ICollection<InvoiceStatus> States
        {
            get { return states; }
            set
            {
                if (states == value)
                    return;
                // This setter runs only when the whole collection is replaced. Statuses added or
                // removed in place raise no State or CurrentState notification from this class.
                states = value;
                IsChanged = true;
                // State and CurrentState both read States, so both are announced before the
                // collection itself.
                OnPropertyChanged("State");
                OnPropertyChanged("CurrentState");
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoice.States");
                OnPropertyChanged("States");
            }
        }

        /// <summary>
        /// Rechnungspositionen
        /// </summary>
        public ICollection<InvoicePosition> InvoicePositions
        {
            get { return invoicePositions; }
            set
            {
                if (invoicePositions == value)
                    return;
                invoicePositions = value;
                IsChanged = true;
                OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IInvoice.InvoicePositions");
                OnPropertyChanged("InvoicePositions");
            }
        }

        /// <summary>
        /// These are read-only interface views. The collection members rely on IEnumerable
        /// covariance to expose the class-typed collections as the same objects.
        /// </summary>
        IPatient IInvoice.Patient => Patient;

        IEnumerable<IInvoiceStatus> IInvoice.States => States;
        
        IEnumerable<IDiagnosisEntry> IInvoice.DiagnosisEntries => DiagnosisEntries;

        IEnumerable<IInvoicePosition> IInvoice.InvoicePositions => InvoicePositions;

        #endregion
    }
}
